/*
 * Checks that user settings survive closing and reopening the form, that the option dialog changes
 * nothing on Cancel, and several smaller form behaviours. Each test opens a TestForm and drives it
 * through menu clicks, direct handler calls and f.Key shortcuts. OnDialog scripts whatever dialog
 * a command opens, and Answer supplies the path that the next file prompt returns.
 * Settings.FilePath and Settings.Load are the shared persisted state that the first two tests
 * inspect.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LipSync;
using Xunit;

public class SettingsTests{
	[Fact]
	public void SettingsSurviveClosingAndOpening(){
		using( TestForm f = TestForm.Open() ){
			f.menuVisualZoomIn.PerformClick();
			f.menuToolQuantize16.PerformClick();
			f.menuVisualPreview.PerformClick();
			f.menuVisualSync.Checked = false;
			f.trackVolume.Value = 300;
			// Setting TrackBar.Value from code does not raise Scroll, so the handler is called by
			// hand to make the form take up the new volume.
			f.trackVolume_Scroll( null, null );
			f.pContainer.SplitterDistance = 250;
			f.Close();
		}
		// Open( false ) builds a second form, and every assertion below expects one of the first
		// form's changes to come back.
		using( TestForm f = TestForm.Open( false ) ){
			// One zoom-in step makes one second 100 pixels wide, against 50 at the default zoom.
			Assert.Equal( 100, f.TimeToX( 1 ) );
			Assert.True( f.menuToolQuantize16.Checked );
			Assert.True( f.Panels.Panel1Collapsed );
			Assert.False( f.menuVisualSync.Checked );
			Assert.Equal( 300, f.trackVolume.Value );
			Assert.Equal( 250, f.pContainer.SplitterDistance );
		}
	}

	[Fact]
	public void OptionAppliesOnOkAndNothingOnCancel(){
		using( TestForm f = TestForm.Open() ){
			// This handler edits the Settings object shown in the grid and then cancels, so the
			// checks below expect the quantize menu and the settings file to stay as they were.
			f.OnDialog = d => {
				((Settings)((GridDialog)d).m_grid.SelectedObject).Quantize = 32;
				return DialogResult.Cancel;
			};
			f.menuToolOption.PerformClick();
			Assert.True( f.menuToolQuantizeOff.Checked );
			Assert.False( File.Exists( Settings.FilePath ) );
			f.OnDialog = d => {
				Settings s = (Settings)((GridDialog)d).m_grid.SelectedObject;
				s.Quantize = 32;
				s.Bounds = new Rectangle( 50, 60, 700, 500 );
				return DialogResult.OK;
			};
			// The OK path prints a sound line, which PreviewTests.Console captures, and then
			// applies both the bounds and the quantize value.
			Assert.Contains( "sound: volume 20", PreviewTests.Console( () => f.menuToolOption.PerformClick() ) );
			Assert.Equal( new Rectangle( 50, 60, 700, 500 ), f.Bounds );
			Assert.True( f.menuToolQuantize32.Checked );
			// Settings.Load reads the value back from disk, so it proves the OK path also saved
			// it.
			Assert.Equal( 32, Settings.Load().Quantize );
		}
	}

	[Fact]
	public void BorderDeactivateAndHelp(){
		using( TestForm f = TestForm.Open() ){
			Bitmap b = new Bitmap( f.ClientSize.Width, f.ClientSize.Height );
			// The form is painted into a bitmap so that a pixel can be read; the corner pixel is
			// expected to be the ControlDark border.
			f.Form1_Paint( null, new PaintEventArgs( Graphics.FromImage( b ), Rectangle.Empty ) );
			Assert.Equal( SystemColors.ControlDark.ToArgb(), b.GetPixel( 0, 0 ).ToArgb() );
			f.menuEditAddCharacter.PerformClick();
			f.pictureBox1_MouseDown( null, new MouseEventArgs( MouseButtons.Left, 1, 50, 60, 0 ) );
			f.pictureBox1_MouseMove( null, new MouseEventArgs( MouseButtons.Left, 0, 100, 60, 0 ) );
			// Deactivation arrives after the drag has started but before any mouse-up, and the
			// undo count of 2 (adding the character, then the drag) shows the drag was committed
			// anyway.
			f.Form1_Deactivate( null, null );
			Assert.Equal( 2, f.m_undo.Count );
			f.menuHelpVersionInfo.PerformClick();
			Assert.Equal( "LipSync version 1.0.0.0", f.Messages.Single() );
			string report = null;
			f.OnDialog = d => {
				report = ((TextDialog)d).m_text.Text;
				return DialogResult.OK;
			};
			f.menuHelpBugReport.PerformClick();
			Assert.Contains( "Runtime: Mono", report );
			Assert.Contains( "320x240, 30 fps, 10 s, キャラクタ 1", report );
		}
	}

	[Fact]
	public void EditCharacterAddsAndDeletesTracks(){
		string png = TestForm.Temp( "mouth.png" );
		new Bitmap( 3, 3 ).Save( png );
		using( TestForm f = TestForm.Open() ){
			f.menuEditAddCharacter.PerformClick();
			f.property1.SelectedIndex = 0;
			// The dialog deletes the track at index 0, queues the png for the file prompt, and
			// adds a track named after that file.
			f.OnDialog = d => {
				CharacterDialog c = (CharacterDialog)d;
				c.m_property.SelectedIndex = 0;
				c.Delete();
				f.Answer( png );
				c.Add();
				return DialogResult.OK;
			};
			// Ctrl+Shift+Alt+Q opens the character dialog; the undo count of 2 is the added
			// character plus this one dialog edit.
			Assert.True( f.Key( Keys.Control | Keys.Shift | Keys.Alt | Keys.Q ) );
			Assert.Equal( "a i u e o mouth", string.Join( " ", f.m_project.Characters[0].Tracks ) );
			Assert.Equal( 3, f.m_project.Characters[0]["mouth"].Image.Width );
			Assert.Equal( 2, f.m_undo.Count );
		}
	}

	[Fact]
	public void FlipMirrorsOtherImagesAndExtractWritesOnePngAnImage(){
		using( TestForm f = TestForm.Open() ){
			Bitmap b = new Bitmap( 4, 3 );
			b.SetPixel( 0, 0, Color.Red );
			f.m_project.Others.Add( new Track( "o" ){ Image = b } );
			// Ctrl+Shift+Alt+W flips the other images horizontally, so the red pixel at x 0 of the
			// 4-pixel-wide image moves to x 3.
			Assert.True( f.Key( Keys.Control | Keys.Shift | Keys.Alt | Keys.W ) );
			Assert.Equal( Color.Red.ToArgb(), f.m_project.Others[0].Image.GetPixel( 3, 0 ).ToArgb() );
			Assert.Single( f.m_undo );
			f.menuEditAddCharacter.PerformClick();
			f.property1.SelectedIndex = f.property1.Editing.IndexOf( f.m_project.Characters[0] );
			f.m_project.Characters[0]["a"].Image = b;
			// A fresh GUID-named directory makes sure the Single below sees only this run's
			// output.
			string dir = Directory.CreateDirectory( TestForm.Temp( "extract" + System.Guid.NewGuid() ) ).FullName;
			f.Answer( dir );
			Assert.True( f.Key( Keys.Control | Keys.Shift | Keys.Alt | Keys.E ) );
			Assert.Equal( "a.png", Path.GetFileName( Directory.GetFiles( dir ).Single() ) );
		}
	}
}
