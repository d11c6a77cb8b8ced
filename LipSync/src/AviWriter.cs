/*
 * Writes a single-stream AVI in one pass. The constructor lays down the RIFF, hdrl and movi
 * headers with zeroed slots for sizes and counts that are not yet known. AddFrame appends one 00dc
 * chunk per frame and records its offset and length. Close writes the idx1 index and seeks back to
 * fill those slots. Calls must run as constructor, any number of AddFrame calls, then Close or
 * Dispose; the file is incomplete until then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LipSync{
	/// <summary>Writes a RIFF AVI of one video stream: MJPEG (a JPEG a frame) or uncompressed 24-bit frames.</summary>
	public class AviWriter : IDisposable{
		BinaryWriter m_w;
		bool m_mjpeg;
		int m_width;
		int m_height;
		/// <summary>
		/// These fields hold the positions of placeholder ints that Close fills in. m_movi is the
		/// offset of the movi fourcc, which the idx1 offsets and the movi LIST size are both
		/// measured from.
		/// </summary>
		long m_riff_size;
		long m_total_frames;
		long m_length;
		long m_buffer_size;
		long m_movi_size;
		long m_movi;
		int m_max_chunk;
		/// <summary>
		/// One {offset from m_movi, data length} pair per frame, in write order.
		/// </summary>
		List<int[]> m_index = new List<int[]>();

		public AviWriter( string path, int width, int height, double rate, bool mjpeg ){
			m_w = new BinaryWriter( new FileStream( path, FileMode.Create ) );
			m_mjpeg = mjpeg;
			m_width = width;
			m_height = height;
			// Rows are padded to a multiple of 4 bytes: width 321 gives 963 bytes, rounded up to
			// 964 per row.
			int frame_size = ( width * 3 + 3 ) / 4 * 4 * height;
			Fourcc( "RIFF" );
			m_riff_size = Placeholder();
			Fourcc( "AVI " );
			Fourcc( "LIST" );
			// Size of hdrl: its fourcc, the avih chunk, the strl LIST header, the strh chunk and
			// the strf chunk, 192 bytes in all.
			m_w.Write( 4 + 8 + 56 + 12 + 8 + 56 + 8 + 40 );
			Fourcc( "hdrl" );
			Fourcc( "avih" );
			m_w.Write( 56 );
			// Microseconds per frame: 30 fps gives 33333.
			m_w.Write( (int)Math.Round( 1e6 / rate ) );
			m_w.Write( 0 );
			m_w.Write( 0 );
			m_w.Write( 0x10 );
			m_total_frames = Placeholder();
			m_w.Write( 0 );
			m_w.Write( 1 );
			m_buffer_size = Placeholder();
			m_w.Write( width );
			m_w.Write( height );
			m_w.Write( new byte[16] );
			Fourcc( "LIST" );
			m_w.Write( 4 + 8 + 56 + 8 + 40 );
			Fourcc( "strl" );
			Fourcc( "strh" );
			m_w.Write( 56 );
			Fourcc( "vids" );
			Fourcc( mjpeg ? "MJPG" : "DIB " );
			m_w.Write( 0 );
			m_w.Write( 0 );
			m_w.Write( 0 );
			m_w.Write( 1000 );
			// Rate over a scale of 1000, so 29.97 fps is stored as 29970/1000.
			m_w.Write( (int)Math.Round( rate * 1000 ) );
			m_w.Write( 0 );
			m_length = Placeholder();
			m_w.Write( frame_size );
			m_w.Write( -1 );
			m_w.Write( 0 );
			m_w.Write( (short)0 );
			m_w.Write( (short)0 );
			m_w.Write( (short)width );
			m_w.Write( (short)height );
			Fourcc( "strf" );
			m_w.Write( 40 );
			m_w.Write( 40 );
			m_w.Write( width );
			// A positive height in this header marks bottom-up rows, which is the order AddFrame
			// writes uncompressed frames in.
			m_w.Write( height );
			m_w.Write( (short)1 );
			m_w.Write( (short)24 );
			if( mjpeg ){
				Fourcc( "MJPG" );
			}else{
				m_w.Write( 0 );
			}
			m_w.Write( frame_size );
			m_w.Write( new byte[16] );
			Fourcc( "LIST" );
			m_movi_size = Placeholder();
			m_movi = m_w.BaseStream.Position;
			Fourcc( "movi" );
		}

		void Fourcc( string s ){
			m_w.Write( Encoding.ASCII.GetBytes( s ) );
		}
		long Placeholder(){
			long pos = m_w.BaseStream.Position;
			m_w.Write( 0 );
			return pos;
		}
		/// <summary>
		/// Seeks back and overwrites a placeholder, leaving the stream at pos + 4, so it is called
		/// only from Close after everything else is written.
		/// </summary>
		void Patch( long pos, long value ){
			m_w.BaseStream.Position = pos;
			m_w.Write( (int)value );
		}

		public void AddFrame( Bitmap bmp ){
			byte[] data;
			if( m_mjpeg ){
				using( MemoryStream ms = new MemoryStream() ){
					bmp.Save( ms, ImageFormat.Jpeg );
					data = ms.ToArray();
				}
			}else{
				int stride = ( m_width * 3 + 3 ) / 4 * 4;
				data = new byte[stride * m_height];
				BitmapData bd = bmp.LockBits( new Rectangle( 0, 0, m_width, m_height ), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb );
				for( int y = 0; y < m_height; y++ ){
					// GDI+ rows run top-down with their own stride, so bitmap row y goes to file
					// row height-1-y; the padding bytes of each row stay zero.
					Marshal.Copy( new IntPtr( bd.Scan0.ToInt64() + (long)bd.Stride * y ), data, stride * ( m_height - 1 - y ), m_width * 3 );
				}
				bmp.UnlockBits( bd );
			}
			m_index.Add( new int[]{ (int)( m_w.BaseStream.Position - m_movi ), data.Length } );
			m_max_chunk = Math.Max( m_max_chunk, data.Length );
			Fourcc( "00dc" );
			m_w.Write( data.Length );
			m_w.Write( data );
			// Chunks are word-aligned: a 1001-byte JPEG gets one pad byte, which the length in the
			// index does not count.
			if( data.Length % 2 == 1 ){
				m_w.Write( (byte)0 );
			}
		}

		public void Close(){
			// A second call returns at once, so Dispose after Close does nothing more.
			if( m_w == null ){
				return;
			}
			long movi_end = m_w.BaseStream.Position;
			Fourcc( "idx1" );
			m_w.Write( m_index.Count * 16 );
			foreach( int[] i in m_index ){
				Fourcc( "00dc" );
				// 0x10 flags each frame as a key frame.
				m_w.Write( 0x10 );
				m_w.Write( i[0] );
				m_w.Write( i[1] );
			}
			long end = m_w.BaseStream.Position;
			// The RIFF size leaves out the 8-byte RIFF header itself.
			Patch( m_riff_size, end - 8 );
			Patch( m_movi_size, movi_end - m_movi );
			Patch( m_total_frames, m_index.Count );
			Patch( m_length, m_index.Count );
			// Suggested buffer: the largest chunk plus its 8-byte header.
			Patch( m_buffer_size, m_max_chunk + 8 );
			m_w.Close();
			m_w = null;
		}

		public void Dispose(){
			Close();
		}
	}
}
