/*
 * Holds window layout, display, editing and playback options, and stores them as XML at FilePath.
 * Property initializers give the defaults, and these also fill any element missing from a stored
 * file, because deserializing starts from a new instance. Load falls back to a fresh default
 * instance on any failure, Save creates the folder and then overwrites the file, and Clone copies
 * by serializing to memory and reading it back, giving a separate object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace LipSync{
	/// <summary>What the program keeps between runs, in the user's application-data folder.</summary>
	public class Settings{
		/// <summary>
		/// Internal and writable, so another location can be set before any load or save; the test
		/// helper points it at its own folder this way.
		/// </summary>
		internal static string FilePath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "LipSync", "LipSync.config" );
		[Category( "ウィンドウ" )]
		public Rectangle Bounds{ get; set; } = new Rectangle( 100, 100, 637, 487 );
		[Category( "ウィンドウ" )]
		public int PanelsSplitterDistance{ get; set; } = 252;
		[Category( "ウィンドウ" )]
		public int ContainerSplitterDistance{ get; set; } = 174;
		[Category( "表示" )]
		public bool PreviewHidden{ get; set; }
		[Category( "表示" )]
		public bool ObjectListHidden{ get; set; }
		[Category( "表示" )]
		public bool SyncWithTimeline{ get; set; } = true;
		[Category( "表示" )]
		public bool Transform{ get; set; }
		[Category( "表示" )]
		public bool VsqTrackPinned{ get; set; }
		[Category( "表示" )]
		public bool Bars{ get; set; }
		[Category( "表示" ), Description( "タイムラインの1秒あたりのピクセル数" )]
		public float Zoom{ get; set; } = Form1.DefaultZoom;
		[Category( "編集" ), Description( "クォンタイズ (4, 8, 16, 32, 64; 0 はオフ)" )]
		public int Quantize{ get; set; }
		[Category( "編集" )]
		public bool Triplet{ get; set; }
		[Category( "再生" )]
		public int Volume{ get; set; } = 20;

		public static Settings Load(){
			try{
				using( FileStream fs = new FileStream( FilePath, FileMode.Open ) ){
					return (Settings)new XmlSerializer( typeof( Settings ) ).Deserialize( fs );
				}
			}catch( Exception ){
				return new Settings();
			}
		}
		public void Save(){
			// The folder may not exist on first save, and FileMode.Create would fail without it.
			Directory.CreateDirectory( Path.GetDirectoryName( FilePath ) );
			using( FileStream fs = new FileStream( FilePath, FileMode.Create ) ){
				new XmlSerializer( typeof( Settings ) ).Serialize( fs, this );
			}
		}
		public Settings Clone(){
			XmlSerializer xs = new XmlSerializer( typeof( Settings ) );
			using( MemoryStream ms = new MemoryStream() ){
				xs.Serialize( ms, this );
				ms.Position = 0;
				return (Settings)xs.Deserialize( ms );
			}
		}
	}
}
