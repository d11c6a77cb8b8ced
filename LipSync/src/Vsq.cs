/*
 * Parses a Standard MIDI File byte by byte. The constructor walks the header and each MTrk chunk.
 * ReadTrack decodes each track's events: it keeps tempo, time-signature and track-name meta events
 * and joins the payloads of "DM:" text events. ParseIni turns the joined text into sections of
 * key/value pairs. ToVsqTracks then reads each track's EventList, keeps its Anote events, and
 * turns their clocks into seconds through the given project's ClockToSec rather than through this
 * object's Tempos list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LipSync{
	/// <summary>Reads a VOCALOID2 sequence: a Standard MIDI File with the sequence text in "DM:nnnn:" text events.</summary>
	public class VsqFile{
		public int TicksPerQuarter = 480;
		/// <summary>
		/// Tempo events from every track, in file order; Value is microseconds per quarter note, as
		/// stored.
		/// </summary>
		public List<Tempo> Tempos = new List<Tempo>();
		public int BeatsPerBar = 4;
		public int BeatUnit = 4;
		/// <summary>Name and the sequence text of each track after the first.</summary>
		public List<KeyValuePair<string, Dictionary<string, Dictionary<string, string>>>> Tracks = new List<KeyValuePair<string, Dictionary<string, Dictionary<string, string>>>>();

		public VsqFile( string path ){
			byte[] d = File.ReadAllBytes( path );
			// 14 bytes is the smallest header: a 4-byte id, a 4-byte length, and 6 bytes of
			// format, track count and division.
			if( d.Length < 14 || Encoding.ASCII.GetString( d, 0, 4 ) != "MThd" ){
				throw new InvalidDataException( "not a Standard MIDI File" );
			}
			// The division is the big-endian 16-bit value at bytes 12 and 13; for example 0x01
			// 0xE0 gives 480.
			TicksPerQuarter = ( d[12] << 8 ) | d[13];
			// The header is skipped by its own length field. Tracks are then read while at least 8
			// bytes remain, not by the header's track count.
			int pos = 8 + BigEndian( d, 4 );
			for( int track = 0; pos + 8 <= d.Length; track++ ){
				if( Encoding.ASCII.GetString( d, pos, 4 ) != "MTrk" ){
					throw new InvalidDataException( "MTrk expected" );
				}
				// Each chunk ends where its 32-bit length says, so ReadTrack stops there even if
				// no end-of-track event appears.
				int end = pos + 8 + BigEndian( d, pos + 4 );
				ReadTrack( d, pos + 8, end, track );
				pos = end;
			}
		}

		/// <summary>
		/// Chunk lengths are stored most significant byte first.
		/// </summary>
		static int BigEndian( byte[] d, int i ){
			return ( d[i] << 24 ) | ( d[i + 1] << 16 ) | ( d[i + 2] << 8 ) | d[i + 3];
		}
		/// <summary>
		/// Reads a MIDI variable-length quantity: 7 bits per byte, most significant group first,
		/// with a set top bit meaning another byte follows. For example, 0x81 0x00 gives 128. i is
		/// left just past the last byte read.
		/// </summary>
		static int Vlq( byte[] d, ref int i ){
			int v = 0;
			byte b;
			do{
				b = d[i++];
				v = ( v << 7 ) | ( b & 0x7f );
			}while( ( b & 0x80 ) != 0 );
			return v;
		}

		void ReadTrack( byte[] d, int i, int end, int track ){
			// The absolute tick of the current event, kept as the running sum of the delta times.
			int clock = 0;
			// The last status byte, kept for running status: an event whose first byte has its top
			// bit clear reuses it.
			byte status = 0;
			string name = "";
			// Collects this track's DM payloads in order and decodes them only once they are
			// joined, so text split across several events decodes as a whole.
			MemoryStream text = new MemoryStream();
			while( i < end ){
				clock += Vlq( d, ref i );
				if( ( d[i] & 0x80 ) != 0 ){
					status = d[i++];
				}
				if( status == 0xff ){
					byte type = d[i++];
					int len = Vlq( d, ref i );
					// A tempo event carries 3 bytes; for example 0x07 0xA1 0x20 is 500000
					// microseconds per quarter, which is 120 beats per minute.
					if( type == 0x51 && len == 3 ){
						Tempos.Add( new Tempo{ Clock = clock, Value = ( d[i] << 16 ) | ( d[i + 1] << 8 ) | d[i + 2] } );
					}else if( type == 0x58 && len >= 2 ){
						// The numerator is stored as is, the denominator as a power of two, so a
						// stored 2 becomes 4.
						BeatsPerBar = d[i];
						BeatUnit = 1 << d[i + 1];
					}else if( type == 0x03 ){
						// The track name is read as code page 932, and a later name event replaces
						// an earlier one.
						name = Encoding.GetEncoding( 932 ).GetString( d, i, len );
					}else if( type == 0x01 && len > 8 && Encoding.ASCII.GetString( d, i, 3 ) == "DM:" ){
						// Finds the colon that ends the "DM:nnnn" counter and copies the bytes
						// from after it to the event's end; for example "DM:0001:" followed by 100
						// bytes copies those 100 bytes.
						int colon = Array.IndexOf( d, (byte)':', i + 3 );
						text.Write( d, colon + 1, i + len - colon - 1 );
					}
					// Every meta event, used or not, is stepped over by its declared length.
					i += len;
				}else if( status == 0xf0 || status == 0xf7 ){
					int len = Vlq( d, ref i );
					i += len;
				}else{
					// Program change (0xC0) and channel pressure (0xD0) have one data byte; the
					// other channel messages have two.
					int hi = status & 0xf0;
					i += hi == 0xc0 || hi == 0xd0 ? 1 : 2;
				}
			}
			// Track 0 is read only for its meta events. Each later track becomes one entry, even
			// if it has no DM text.
			if( track > 0 ){
				Tracks.Add( new KeyValuePair<string, Dictionary<string, Dictionary<string, string>>>( name, ParseIni( Encoding.GetEncoding( 932 ).GetString( text.ToArray() ) ) ) );
			}
		}

		/// <summary>
		/// Splits the text on newlines, trims each line, and starts a new section at each "[name]"
		/// line. Key=value lines are split at the first '=', so values may contain '='. Lines
		/// before the first section or without '=' are dropped, and a repeated section or key
		/// replaces the earlier one.
		/// </summary>
		static Dictionary<string, Dictionary<string, string>> ParseIni( string text ){
			Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>();
			Dictionary<string, string> section = null;
			foreach( string raw in text.Split( '\n' ) ){
				string line = raw.Trim();
				if( line.StartsWith( "[" ) && line.EndsWith( "]" ) ){
					section = new Dictionary<string, string>();
					ini[line.Substring( 1, line.Length - 2 )] = section;
				}else if( section != null && line.Contains( "=" ) ){
					int eq = line.IndexOf( '=' );
					section[line.Substring( 0, eq )] = line.Substring( eq + 1 );
				}
			}
			return ini;
		}

		/// <summary>The project's VSQ tracks, with note times in seconds from the tempo list.</summary>
		public List<VsqTrack> ToVsqTracks( Project p ){
			List<VsqTrack> list = new List<VsqTrack>();
			foreach( KeyValuePair<string, Dictionary<string, Dictionary<string, string>>> t in Tracks ){
				Dictionary<string, Dictionary<string, string>> ini = t.Value;
				VsqTrack v = new VsqTrack();
				// The name comes from the Name key in [Common], or else from the MIDI track name.
				v.Name = ini.ContainsKey( "Common" ) && ini["Common"].ContainsKey( "Name" ) ? ini["Common"]["Name"] : t.Key;
				if( ini.ContainsKey( "EventList" ) ){
					// EventList maps a clock to an event id. Entries whose id has no section, no
					// Type, or a Type other than Anote, such as the EOS marker, are skipped.
					foreach( KeyValuePair<string, string> ev in ini["EventList"] ){
						Dictionary<string, string> id;
						if( !ini.TryGetValue( ev.Value, out id ) || !id.ContainsKey( "Type" ) || id["Type"] != "Anote" ){
							continue;
						}
						// A clock key or a Length value that is not an integer throws here, which
						// ends the whole conversion.
						int clock = int.Parse( ev.Key );
						VsqNote n = new VsqNote();
						n.Clock = clock;
						// Both ends go through ClockToSec, so a note that crosses a tempo change
						// gets its true length. For example, at 120 then 240 BPM from clock 1920,
						// a note at 1920 with Length 480 spans 2.0 to 2.25 s.
						n.Begin = p.ClockToSec( clock );
						n.End = p.ClockToSec( clock + int.Parse( id["Length"] ) );
						Dictionary<string, string> h;
						if( id.ContainsKey( "LyricHandle" ) && ini.TryGetValue( id["LyricHandle"], out h ) && h.ContainsKey( "L0" ) ){
							// L0 is a list of fields: the first is the lyric, the second the
							// phonetic symbols, each stripped of its quotes. A note without a
							// lyric handle keeps VsqNote's defaults.
							string[] s = h["L0"].Split( ',' );
							n.Lyric = s[0].Trim( '"' );
							n.Phonetic = s.Length > 1 ? s[1].Trim( '"' ) : "";
						}
						v.Notes.Add( n );
					}
				}
				list.Add( v );
			}
			return list;
		}
	}
}
