/*
 * Writes the opening bytes of a file header to a stream and decodes variable-length integers from
 * bytes. The writer emits its bytes as soon as it is constructed, and Close or Dispose closes the
 * stream it was given.
 */
using System;
using System.IO;

namespace Mirebex.Lib.Swf{
	public class SwfWriter : IDisposable{
		const byte m_version = 6;
		ushort m_frame_rate;
		ushort m_frame_count;
		FileStream m_stream;
		/// <summary>
		/// Writes the three signature bytes, the version and a zero byte at the stream's current
		/// position, in that order.
		/// </summary>
		public SwfWriter( FileStream s ){
			m_stream = s;
			s.WriteByte( 0x46/*F*/ );
			s.WriteByte( 0x57/*W*/ );
			s.WriteByte( 0x53/*S*/ );
			s.WriteByte( m_version );
			s.WriteByte( 0x00 );
		}
		public void Close(){
			if( m_stream != null ){
				m_stream.Close();
			}
		}
		public void Dispose(){
			Close();
		}
		/// <summary>
		/// Reads up to five bytes, taking seven low bits from each, low group first, while the
		/// previous byte's high bit is set; bytes 0x81 0x01 give 1 | (1 &lt;&lt; 7) = 129.
		/// </summary>
		public static int GetEncodedU32( byte[] pos ){
			int a;
			a = pos[0];
			if( ( a & 0x80 ) == 0x00 ){
				return a;
			}
			a = ( a & 0x7f ) | ( pos[1] << 7 );
			if( ( a & 0x4000 ) == 0x00000 ){
				return a;
			}
			a = ( a & 0x3fff ) | ( pos[2] << 14 );
			if( ( a & 0x200000 ) == 0x000000 ){
				return a;
			}
			a = ( a & 0x1fffff ) | ( pos[3] << 21 );
			if( ( a & 0x10000000 ) == 0x0000000 ){
				return a;
			}
			a = ( a & 0x0fffffff ) | ( pos[4] << 28 );
			return a;
		}
	}
	struct SB{
		byte[] m_value;
		public void SetValue( sbyte value ){
		}
	}
	public struct RECT{
		int m_xmin;
		int m_xmax;
		int m_ymin;
		int m_ymax;
		int Xmin{
			get{
				return m_xmin;
			}
			set{
				m_xmin = value;
			}
		}
		int Xmax{
			get{
				return m_xmax;
			}
			set{
				m_xmax = value;
			}
		}
		int Ymin{
			get{
				return m_ymin;
			}
			set{
				m_ymin = value;
			}
		}
		int Ymax{
			get{
				return m_ymax;
			}
			set{
				m_ymax = value;
			}
		}
	}
	class Util{
		public Util(){
		}
	}
}
