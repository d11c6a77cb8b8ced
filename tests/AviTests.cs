/*
 * Tests the AVI output commands end to end. Small builds an 8 × 6 project at 10 fps and 0.45 s,
 * with a one-pixel red track shown from 0 to 0.1 s. Output answers the save dialog, clicks a menu
 * item and pumps messages until the background worker finishes. Count and Find locate RIFF chunk
 * ids by searching the file's bytes as ASCII text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LipSync;
using Xunit;

public class AviTests{
	static byte[] Output( TestForm f, ToolStripMenuItem item, string name ){
		string path = TestForm.Temp( name );
		f.Answer( path );
		item.PerformClick();
		// Output runs on the form's background worker, so messages are pumped until it is idle.
		// One more DoEvents then handles what was posted as the worker ended, such as its
		// completion event.
		while( f.backgroundWorker1.IsBusy ){
			Application.DoEvents();
		}
		Application.DoEvents();
		return File.ReadAllBytes( path );
	}
	static int Count( byte[] d, string fourcc ){
		int n = 0;
		// Each search restarts one character past the last hit.
		for( int i = 0; ( i = Find( d, fourcc, i ) ) >= 0; i++ ){
			n++;
		}
		return n;
	}
	static int Find( byte[] d, string fourcc, int from ){
		// ASCII decoding gives one character per byte, so the string index is the byte offset;
		// non-ASCII bytes become '?' and cannot match.
		return Encoding.ASCII.GetString( d ).IndexOf( fourcc, from, StringComparison.Ordinal );
	}
	static TestForm Small(){
		TestForm f = TestForm.Open();
		f.m_project.Width = 8;
		f.m_project.Height = 6;
		f.m_project.FrameRate = 10;
		f.m_project.Length = 0.45;
		f.m_project.Background = Color.FromArgb( 10, 20, 30 );
		Track t = new Track( "dot" ){ Image = new Bitmap( 1, 1 ) };
		t.Image.SetPixel( 0, 0, Color.Red );
		t.Image = t.Image;
		t.Entries.Add( new Entry{ Begin = 0, End = 0.1 } );
		f.m_project.Others.Add( t );
		return f;
	}

	[Fact]
	public void RawAviHoldsEachRenderedFrameBottomUp(){
		using( TestForm f = Small() ){
			byte[] d = Output( f, f.xmenuFileOutputRawAvi, "raw.avi" );
			Assert.Equal( "出力が完了しました", f.statusLabel.Text );
			Assert.Equal( "RIFF", Encoding.ASCII.GetString( d, 0, 4 ) );
			Assert.Equal( d.Length - 8, BitConverter.ToInt32( d, 4 ) );
			// The main AVI header's total frame count, width and height sit at fixed offsets: 5
			// frames of 8 × 6 pixels.
			Assert.Equal( new int[]{ 5, 8, 6 }, new int[]{ BitConverter.ToInt32( d, 48 ), BitConverter.ToInt32( d, 64 ), BitConverter.ToInt32( d, 68 ) } );
			// Rate divided by scale in the stream header gives the frame rate, 10.
			Assert.Equal( 10.0, (double)BitConverter.ToInt32( d, 132 ) / BitConverter.ToInt32( d, 128 ) );
			// Each of the 5 frames has an id in movi and one more in its idx1 index entry.
			Assert.Equal( 5 + 5, Count( d, "00dc" ) );
			Assert.True( Find( d, "idx1", 0 ) > Find( d, "movi", 0 ) );
			// Frame data starts 8 bytes after the id: 4 bytes of id and 4 of size.
			int frame = Find( d, "00dc", 0 ) + 8;
			// One row is 8 pixels × 3 bytes = 24 bytes, already a multiple of 4, so a frame is 24
			// × 6 = 144 bytes.
			Assert.Equal( 24 * 6, BitConverter.ToInt32( d, frame - 4 ) );
			// Bytes are in blue, green, red order, so the background (10, 20, 30) reads 30, 20, 10
			// in the first stored pixel.
			Assert.Equal( new byte[]{ 30, 20, 10 }, new byte[]{ d[frame], d[frame + 1], d[frame + 2] } );
			// Rows are stored bottom up, so offset 5 × 24 starts the top row, where the red dot at
			// (0, 0) reads 0, 0, 255.
			Assert.Equal( new byte[]{ 0, 0, 255 }, new byte[]{ d[frame + 5 * 24], d[frame + 5 * 24 + 1], d[frame + 5 * 24 + 2] } );
			int second = Find( d, "00dc", frame ) + 8;
			// In the second frame the dot's entry has ended, so that pixel shows the background's
			// blue byte, 30.
			Assert.Equal( 30, d[second + 5 * 24] );
		}
	}

	[Fact]
	public void MjpegAviHoldsAJpegAFrame(){
		using( TestForm f = Small() ){
			byte[] d = Output( f, f.xmenuFileOutputAvi, "mjpeg.avi" );
			// Offset 112 is the stream header's handler code.
			Assert.Equal( "MJPG", Encoding.ASCII.GetString( d, 112, 4 ) );
			int frame = Find( d, "00dc", 0 ) + 8;
			// Every JPEG starts with the marker bytes FF D8.
			Assert.Equal( new byte[]{ 0xff, 0xd8 }, new byte[]{ d[frame], d[frame + 1] } );
		}
	}

	[Fact]
	public void AbortStopsARunningOutput(){
		using( TestForm f = TestForm.Open() ){
			// A 100 s length keeps the output running while the menu state and the close attempt
			// are checked.
			f.m_project.Length = 100;
			f.Answer( TestForm.Temp( "abort.avi" ) );
			f.xmenuFileOutputRawAvi.PerformClick();
			// Calls the File menu's state update by hand: while output runs, Abort is on and both
			// output commands are off.
			f.xmenuFile_DropDownOpening( null, null );
			Assert.True( f.xmenuFileOutputAbort.Enabled && !f.xmenuFileOutputAvi.Enabled && !f.xmenuFileOutputRawAvi.Enabled );
			// Closing during output is refused: the form stays visible and the worker keeps
			// running.
			f.Close();
			Assert.True( f.Visible && f.backgroundWorker1.IsBusy );
			f.xmenuFileOutputAbort.PerformClick();
			while( f.backgroundWorker1.IsBusy ){
				Application.DoEvents();
			}
			Application.DoEvents();
			Assert.Equal( "出力を中断しました", f.statusLabel.Text );
			Assert.True( Count( File.ReadAllBytes( TestForm.Temp( "abort.avi" ) ), "00dc" ) < 100 );
		}
	}
}
