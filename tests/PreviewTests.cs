/*
 * Tests the preview pane and playback controls through the form's menus, buttons and sliders.
 * Console captures what the sound device prints. Time is moved by Advance rather than by a real
 * clock, so stopping at the end, repeat wrapping, seeking, speed, frame moves, panel hiding and
 * dragging can be checked against exact values.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LipSync;
using Xunit;

public class PreviewTests{
	internal static string Console( Action a ){
		StringWriter w = new StringWriter();
		TextWriter old = System.Console.Out;
		// Console.Out is swapped for a string writer while the action runs, then put back.
		System.Console.SetOut( w );
		a();
		System.Console.SetOut( old );
		return w.ToString();
	}

	[Fact]
	public void PlayPauseStopAndMusicGoToTheSoundDevice(){
		using( TestForm f = TestForm.Open() ){
			f.Answer( "/music/song.wav" );
			string sound = Console( () => {
				f.menuToolMusic.PerformClick();
				// The expected output shows a second open, so redo reopens the music file while
				// undo prints nothing.
				f.menuEditUndo.PerformClick();
				f.menuEditRedo.PerformClick();
				f.play_pause.PerformClick();
				Assert.Equal( "一時停止", f.play_pause.Text );
				// Advance takes a target time, not a step.
				f.Advance( 1.25 );
				f.trackVolume.Value = 100;
				f.trackVolume_Scroll( null, null );
				f.checkMute.Checked = true;
				f.menuVisualPlayPause.PerformClick();
			} );
			// Volume is printed at 100, then again when muted, and the play/pause menu's toggle
			// prints the stop.
			Assert.Equal( "sound: open /music/song.wav\nsound: open /music/song.wav\nsound: play from 0.000 s at x1.00\nsound: volume 100\nsound: volume 100 (muted)\nsound: stop\n", sound.Replace( "\r", "" ) );
			Assert.False( f.Playing );
			Assert.Equal( "再生", f.play_pause.Text );
			// The time label rounds 1.25 to one decimal place, while the status bar keeps two.
			Assert.Equal( "1.3s", f.lblTime.Text );
			Assert.Equal( "1.25 sec", f.statusTime.Text );
			// The seek bar counts frames: 1.25 s × 30 = 37.5, truncated to 37.
			Assert.Equal( 37, f.trackBar1.Value );
			f.stop.PerformClick();
			// Stop returns the time to 0.
			Assert.Equal( 0, f.m_time );
		}
	}

	[Fact]
	public void PlaybackStopsAtTheLengthAndRepeatWrapsInsideItsRange(){
		using( TestForm f = TestForm.Open() ){
			f.play_pause.PerformClick();
			// The default length is 10 s, so going past it stops playback and clamps the time to
			// 10.
			f.Advance( 10.5 );
			Assert.False( f.Playing );
			Assert.Equal( 10, f.m_time );
			f.m_repeat_start = 2;
			f.m_repeat_end = 4;
			f.menuVisualRepeatPlayPause.PerformClick();
			// Repeat play starts from the repeat start.
			Assert.Equal( 2, f.m_time );
			f.Advance( 3.5 );
			Assert.Equal( 3.5, f.m_time );
			// Past the repeat end of 4, time wraps back to the start, 2, and playback goes on.
			f.Advance( 4.1 );
			Assert.Equal( 2, f.m_time );
			Assert.True( f.Playing );
			f.menuVisualRepeatEnd.PerformClick();
			Assert.Equal( 4, f.m_time );
			f.menuVisualRepeatTop.PerformClick();
			Assert.Equal( 2, f.m_time );
			f.menuVisualEnd.PerformClick();
			Assert.Equal( 10, f.m_time );
			f.menuVisualTop.PerformClick();
			Assert.Equal( 0, f.m_time );
		}
	}

	[Fact]
	public void SeekBarSpeedAndMoveToFrame(){
		using( TestForm f = TestForm.Open() ){
			f.trackBar1.Value = 45;
			// 45 frames at the default 30 fps = 1.5 s.
			f.trackBar1_Scroll( null, null );
			Assert.Equal( 1.5, f.m_time );
			f.trackSpeed.Value = 1500;
			f.trackSpeed_Scroll( null, null );
			Assert.Equal( "x1.5", f.lblSpeed.Text );
			// Scrolling only updates the label; the speed itself changes on mouse up.
			Assert.Equal( 1, f.m_speed );
			f.trackSpeed_MouseUp( null, null );
			Assert.Equal( 1.5, f.m_speed );
			f.btnSpeed.PerformClick();
			Assert.Equal( 1, f.m_speed );
			Assert.Equal( "x1.0", f.lblSpeed.Text );
			f.Answer( "123" );
			f.menuToolMoveTo.PerformClick();
			// Frame 123 is 4.1 s.
			Assert.Equal( 123, f.trackBar1.Value );
			foreach( string bad in new string[]{ "300", "a" } ){
				f.Answer( bad );
				f.menuToolMoveTo.PerformClick();
			}
			// Both 300 and "a" are refused with one message each, leaving the time at 4.1.
			Assert.Equal( 2, f.Messages.Count );
			Assert.Equal( 4.1, f.m_time );
		}
	}

	[Fact]
	public void PreviewAndObjectListHideAndShow(){
		using( TestForm f = TestForm.Open() ){
			f.menuVisualPreview.PerformClick();
			f.menuVisualObjectList.PerformClick();
			// Each menu toggles its panel and swaps its own text between show and hide.
			Assert.True( f.Panels.Panel1Collapsed );
			Assert.True( f.pContainer.Panel1Collapsed );
			Assert.Equal( "プレビューを表示", f.menuVisualPreview.Text );
			Assert.Equal( "オブジェクトリストを表示", f.menuVisualObjectList.Text );
			f.menuVisualPreview.PerformClick();
			Assert.False( f.Panels.Panel1Collapsed );
			Assert.Equal( "プレビューを非表示", f.menuVisualPreview.Text );
		}
	}

	[Fact]
	public void TransformDragsAnObjectAtBothZoomModes(){
		using( TestForm f = TestForm.Open() ){
			Track t = new Track( "img" ){ Image = new Bitmap( 40, 40 ), X = 100, Y = 100 };
			f.m_project.Others.Add( t );
			f.Commit();
			f.PreviewP.Dock = DockStyle.None;
			// A fixed 640 × 480 preview with the default video fitted gives a scale of 2: preview
			// (120, 80) maps to video (60, 40).
			f.PreviewP.Size = new Size( 640, 480 );
			f.menuFit.PerformClick();
			Assert.Equal( new PointF( 60, 40 ), f.PreviewToVideo( new Point( 120, 80 ) ) );
			f.PreviewP_MouseMove( null, new MouseEventArgs( MouseButtons.None, 0, 120, 80, 0 ) );
			Assert.Equal( "(60, 40)", f.statusLabel.Text );
			MouseEventArgs e = new MouseEventArgs( MouseButtons.Left, 2, 240, 240, 0 );
			// (240, 240) maps to (120, 120), inside the 40 × 40 image at (100, 100), but nothing
			// is chosen until the track has an entry covering the current time.
			f.PreviewP_MouseDoubleClick( null, e );
			Assert.Null( f.property1.SelectedItem );
			t.Entries.Add( new Entry{ Begin = 0, End = 1 } );
			f.PreviewP_MouseDoubleClick( null, e );
			Assert.Same( t, f.property1.SelectedItem );
			f.menuHundred.PerformClick();
			Assert.True( f.menuHundred.Checked && !f.menuFit.Checked );
			// At 100% the video is centred, so its origin sits at preview (160, 120).
			Assert.Equal( new PointF( 0, 0 ), f.PreviewToVideo( new Point( 160, 120 ) ) );
			f.menuVisualTransform.Checked = true;
			// The drag from (270, 230) to (280, 235) moves by (10, 5) video pixels, taking the
			// track from (100, 100) to (110, 105).
			f.PreviewP_MouseDown( null, new MouseEventArgs( MouseButtons.Left, 1, 270, 230, 0 ) );
			f.PreviewP_MouseMove( null, new MouseEventArgs( MouseButtons.Left, 0, 280, 235, 0 ) );
			f.PreviewP_MouseUp( null, new MouseEventArgs( MouseButtons.Left, 1, 280, 235, 0 ) );
			Assert.Equal( new Point( 110, 105 ), new Point( t.X, t.Y ) );
			// The whole drag is a single undo step.
			f.menuEditUndo.PerformClick();
			Assert.Equal( 100, f.m_project.Others[0].X );
		}
	}
}
