/*
 * Holds the project data that the editor edits and XmlSerializer saves: characters made of named
 * mouth tracks, other images that are single tracks, VSQ tracks of notes, and a tempo list. A
 * track's image is shown during each of its entries, half-open spans [Begin, End) in seconds.
 * Render draws the objects in ascending Z, each track at its own offset, while ClockToSec and
 * SecToClock convert between ticks and seconds through the tempo list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LipSync{
	public class Entry{
		public double Begin{ get; set; }
		public double End{ get; set; }
		/// <summary>
		/// Half-open: an entry [1, 2) is shown at 1 but not at 2, and a zero-length entry never.
		/// </summary>
		public bool IsShown( double t ){
			return Begin <= t && t < End;
		}
		public override string ToString(){
			return Begin.ToString( "0.000" ) + " - " + End.ToString( "0.000" );
		}
	}

	public class Track{
		Bitmap m_image;
		/// <summary>
		/// PNG bytes of the image; ImageData exposes them so the image survives XML saving.
		/// </summary>
		byte[] m_png;
		public string Name{ get; set; }
		public int X{ get; set; }
		public int Y{ get; set; }
		[Browsable( false )]
		public int Z{ get; set; }
		[XmlIgnore]
		public Bitmap Image{
			get{
				return m_image;
			}
			set{
				// Re-encodes as PNG so ImageData stays in step with the image; null clears both.
				m_image = value;
				m_png = null;
				if( value != null ){
					using( MemoryStream ms = new MemoryStream() ){
						value.Save( ms, ImageFormat.Png );
						m_png = ms.ToArray();
					}
				}
			}
		}
		[Browsable( false )]
		public byte[] ImageData{
			get{
				return m_png;
			}
			set{
				m_png = value;
				// The stream stays open, as a GDI+ bitmap read from a stream needs it for the
				// bitmap's lifetime.
				m_image = value == null ? null : new Bitmap( new MemoryStream( value ) );
			}
		}
		[Browsable( false )]
		public List<Entry> Entries{ get; set; } = new List<Entry>();
		public Track(){
		}
		public Track( string name ){
			Name = name;
		}
		public bool IsShown( double t ){
			// Shown when any entry covers t; no entries means never shown.
			return Entries.Any( e => e.IsShown( t ) );
		}
		public override string ToString(){
			return Name;
		}
	}

	public class Character{
		public string Name{ get; set; }
		public int X{ get; set; }
		public int Y{ get; set; }
		[Browsable( false )]
		public int Z{ get; set; }
		[Browsable( false )]
		public List<Track> Tracks{ get; set; } = new List<Track>();
		public Track this[string name]{
			get{
				// First track with exactly this name, or null when none.
				return Tracks.FirstOrDefault( t => t.Name == name );
			}
		}
		/// <summary>An empty character: tracks base, a, i, u, e, o with no image, base shown over [0, length).</summary>
		public static Character CreateEmpty( string name, double length ){
			Character c = new Character();
			c.Name = name;
			foreach( string t in new string[]{ "base", "a", "i", "u", "e", "o" } ){
				c.Tracks.Add( new Track( t ) );
			}
			// Only the first track, base, gets an entry; the mouth tracks start empty.
			c.Tracks[0].Entries.Add( new Entry{ Begin = 0, End = length } );
			return c;
		}
		public override string ToString(){
			return Name;
		}
	}

	public class Tempo{
		public int Clock{ get; set; }
		/// <summary>Microseconds per quarter note.</summary>
		public int Value{ get; set; }
	}

	public class VsqNote{
		public int Clock{ get; set; }
		public double Begin{ get; set; }
		public double End{ get; set; }
		public string Lyric{ get; set; }
		public string Phonetic{ get; set; }
		/// <summary>The mouth shape (a, i, u, e, o) of the last phonetic symbol, or null.</summary>
		public string Mouth{
			get{
				string[] s = ( Phonetic ?? "" ).Split( new char[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries );
				if( s.Length == 0 ){
					return null;
				}
				// The last symbol picks the shape; M maps to u and any other symbol gives null.
				switch( s[s.Length - 1] ){
					case "a": return "a";
					case "i": return "i";
					case "M": return "u";
					case "e": return "e";
					case "o": return "o";
				}
				return null;
			}
		}
	}

	public class VsqTrack{
		public string Name{ get; set; }
		public List<VsqNote> Notes{ get; set; } = new List<VsqNote>();
		public override string ToString(){
			return Name;
		}
	}

	public class Project{
		public int Width{ get; set; } = 320;
		public int Height{ get; set; } = 240;
		public double FrameRate{ get; set; } = 30;
		public double Length{ get; set; } = 10;
		[XmlIgnore]
		public Color Background{ get; set; } = Color.White;
		/// <summary>
		/// Saved in place of Background, which XmlSerializer skips.
		/// </summary>
		public int BackgroundArgb{
			get{
				return Background.ToArgb();
			}
			set{
				Background = Color.FromArgb( value );
			}
		}
		public string Music{ get; set; }
		public List<Character> Characters{ get; set; } = new List<Character>();
		public List<Track> Others{ get; set; } = new List<Track>();
		public List<VsqTrack> VsqTracks{ get; set; } = new List<VsqTrack>();
		public List<Tempo> Tempos{ get; set; } = new List<Tempo>();
		public int TicksPerQuarter{ get; set; } = 480;
		public int BeatsPerBar{ get; set; } = 4;
		public int BeatUnit{ get; set; } = 4;

		public int FrameCount{
			get{
				// The small epsilon keeps float error from adding a frame: 10 s at 30 fps gives
				// 300 frames, while 10.01 s gives 301.
				return (int)Math.Ceiling( Length * FrameRate - 1e-9 );
			}
		}

		/// <summary>Characters and other images, lower Z first.</summary>
		public List<object> Objects(){
			List<object> list = new List<object>();
			list.AddRange( Characters );
			list.AddRange( Others );
			// OrderBy is stable, so at equal Z characters stay before other images.
			return list.OrderBy( o => ZOf( o ) ).ToList();
		}
		public static int ZOf( object o ){
			// Anything that is not a Character is cast to Track.
			return o is Character ? ((Character)o).Z : ((Track)o).Z;
		}
		public static void SetZ( object o, int z ){
			if( o is Character ){
				((Character)o).Z = z;
			}else{
				((Track)o).Z = z;
			}
		}
		public int NextZ(){
			List<object> o = Objects();
			// One past the highest Z, or 0 when there are no objects.
			return o.Count == 0 ? 0 : ZOf( o[o.Count - 1] ) + 1;
		}

		/// <summary>The tracks an object draws, with the position each is drawn at.</summary>
		public static IEnumerable<KeyValuePair<Track, Point>> Parts( object o ){
			// An other image yields itself at its own position; a character yields each track
			// offset by the character's position.
			Character c = o as Character;
			if( c == null ){
				Track t = (Track)o;
				yield return new KeyValuePair<Track, Point>( t, new Point( t.X, t.Y ) );
				yield break;
			}
			foreach( Track t in c.Tracks ){
				yield return new KeyValuePair<Track, Point>( t, new Point( c.X + t.X, c.Y + t.Y ) );
			}
		}

		/// <summary>The rectangle an object covers in the video, from every image it has.</summary>
		public static Rectangle Bounds( object o ){
			// Union of the rectangles of all parts with an image; Rectangle.Empty when none has
			// one.
			Rectangle r = Rectangle.Empty;
			foreach( KeyValuePair<Track, Point> p in Parts( o ) ){
				if( p.Key.Image != null ){
					Rectangle b = new Rectangle( p.Value, p.Key.Image.Size );
					r = r.IsEmpty ? b : Rectangle.Union( r, b );
				}
			}
			return r;
		}

		public Bitmap Render( double t ){
			Bitmap bmp = new Bitmap( Width, Height );
			using( Graphics g = Graphics.FromImage( bmp ) ){
				g.Clear( Background );
				// Objects later in Z order, and later tracks within a character, are drawn over
				// earlier ones.
				foreach( object o in Objects() ){
					foreach( KeyValuePair<Track, Point> p in Parts( o ) ){
						if( p.Key.Image != null && p.Key.IsShown( t ) ){
							g.DrawImage( p.Key.Image, p.Value.X, p.Value.Y, p.Key.Image.Width, p.Key.Image.Height );
						}
					}
				}
			}
			return bmp;
		}

		List<Tempo> TempoList(){
			// Sorted copy; when empty or starting after tick 0, a 500000 microseconds per quarter
			// (120 BPM) tempo is put at tick 0.
			List<Tempo> list = Tempos.OrderBy( x => x.Clock ).ToList();
			if( list.Count == 0 || list[0].Clock > 0 ){
				list.Insert( 0, new Tempo{ Clock = 0, Value = 500000 } );
			}
			return list;
		}
		public double ClockToSec( double clock ){
			List<Tempo> list = TempoList();
			double sec = 0;
			for( int i = 0; i < list.Count; i++ ){
				// Sums each tempo segment up to clock; e.g. at 120 BPM, 960 ticks give 960 *
				// 500000 / 1e6 / 480 = 1 s. A clock of 0 or less gives 0.
				double end = i + 1 < list.Count ? Math.Min( clock, list[i + 1].Clock ) : clock;
				if( end <= list[i].Clock ){
					break;
				}
				sec += ( end - list[i].Clock ) * list[i].Value / 1e6 / TicksPerQuarter;
			}
			return sec;
		}
		public double SecToClock( double sec ){
			List<Tempo> list = TempoList();
			double s = 0;
			for( int i = 0; i < list.Count; i++ ){
				double per = list[i].Value / 1e6 / TicksPerQuarter;
				// Walks segments until sec falls inside one; the last tempo extends without end,
				// so 1 s at 120 BPM gives 960 ticks.
				if( i + 1 < list.Count ){
					double span = ( list[i + 1].Clock - list[i].Clock ) * per;
					if( sec < s + span ){
						return list[i].Clock + ( sec - s ) / per;
					}
					s += span;
				}else{
					return list[i].Clock + ( sec - s ) / per;
				}
			}
			return 0;
		}

		/// <summary>Moves every entry and VSQ note by dt seconds; what ends before 0 is dropped, what begins before 0 is cut at 0.</summary>
		public void Shift( double dt ){
			List<Track> tracks = Others.Concat( Characters.SelectMany( c => c.Tracks ) ).ToList();
			foreach( Track t in tracks ){
				foreach( Entry e in t.Entries ){
					// Begin is clamped before End moves, so with dt = -2 an entry [1, 3) becomes
					// [0, 1) and [0.5, 1.5) ends at -0.5 and is removed.
					e.Begin = Math.Max( 0, e.Begin + dt );
					e.End += dt;
				}
				t.Entries.RemoveAll( e => e.End <= 0 );
			}
			foreach( VsqTrack v in VsqTracks ){
				foreach( VsqNote n in v.Notes ){
					n.Begin = Math.Max( 0, n.Begin + dt );
					n.End += dt;
				}
				v.Notes.RemoveAll( n => n.End <= 0 );
			}
		}

		public string ToXml(){
			using( StringWriter sw = new StringWriter() ){
				// Saves public read-write properties; the image goes through ImageData, which
				// XmlSerializer writes as base64.
				new XmlSerializer( typeof( Project ) ).Serialize( sw, this );
				return sw.ToString();
			}
		}
		public static Project FromXml( string xml ){
			using( StringReader sr = new StringReader( xml ) ){
				return (Project)new XmlSerializer( typeof( Project ) ).Deserialize( sr );
			}
		}
	}
}
