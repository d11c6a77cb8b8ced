/*
 * Tests project editing through the form. Sample adds a character from the menu, gives its track a
 * a red dot shown from 1 to 2 s, and calls Commit. The tests cover save and reopen, bad files,
 * questions about unsaved changes, undo and redo, checks on video settings, timeline shifting,
 * draw order, new characters, the background colour, and edits made in the object grid.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LipSync;
using Xunit;

public class ProjectTests{
	static Bitmap Dot( Color c ){
		// One solid colour, so any pixel read checks the colour.
		Bitmap b = new Bitmap( 4, 4 );
		using( Graphics g = Graphics.FromImage( b ) ){
			g.Clear( c );
		}
		return b;
	}
	/// <summary>A character at (10, 20) whose track "a" shows a red dot over [1, 2).</summary>
	static Character Sample( TestForm f ){
		f.menuEditAddCharacter.PerformClick();
		Character c = f.m_project.Characters.Last();
		c.X = 10;
		c.Y = 20;
		c["a"].Image = Dot( Color.Red );
		c["a"].Entries.Add( new Entry{ Begin = 1, End = 2 } );
		f.Commit();
		return c;
	}

	[Fact]
	public void SaveThenOpenGivesBackTheProject(){
		string path = TestForm.Temp( "p.lse" );
		string xml;
		using( TestForm f = TestForm.Open() ){
			Sample( f );
			f.Answer( path );
			f.xmenuFileSave.PerformClick();
			// Saving puts the file name in the title and clears the edited flag.
			Assert.Equal( "p.lse - LipSync", f.Text );
			Assert.False( f.m_edited );
			f.Answer( TestForm.Temp( "q.lse" ) );
			f.xmenuFileSaveAs.PerformClick();
			Assert.Equal( "q.lse - LipSync", f.Text );
			xml = f.m_project.ToXml();
			// The project serializes to exactly the text saved before, and that text parses as
			// XML.
			Assert.Equal( xml, File.ReadAllText( path ) );
			new System.Xml.XmlDocument().Load( path );
		}
		using( TestForm f = TestForm.Open() ){
			f.Answer( path );
			f.xmenuFileOpen.PerformClick();
			// Reopening gives back the same XML, the image pixels included, with an empty undo
			// list.
			Assert.Equal( xml, f.m_project.ToXml() );
			Character c = f.m_project.Characters[0];
			Assert.Equal( 10, c.X );
			Assert.Equal( Color.Red.ToArgb(), c["a"].Image.GetPixel( 1, 1 ).ToArgb() );
			Assert.Empty( f.m_undo );
		}
	}

	[Fact]
	public void InvalidFileGivesMessageAndKeepsProject(){
		string path = TestForm.Temp( "bad.lse" );
		File.WriteAllText( path, "not xml" );
		using( TestForm f = TestForm.Open() ){
			Sample( f );
			f.MessageAnswer = DialogResult.No;
			f.Answer( path );
			f.xmenuFileOpen.PerformClick();
			// The unsaved-changes question, answered No, and the error make two messages; the
			// project is kept.
			Assert.Equal( 2, f.Messages.Count );
			Assert.Single( f.m_project.Characters );
		}
	}

	[Fact]
	public void UnsavedChangesAreAskedAboutOnCloseExitAndDrop(){
		string path = TestForm.Temp( "drop.lse" );
		File.WriteAllText( path, new Project{ Width = 99 }.ToXml() );
		using( TestForm f = TestForm.Open() ){
			Sample( f );
			// Cancel on the unsaved-changes question stops both close and exit.
			f.MessageAnswer = DialogResult.Cancel;
			f.xmenuFileClose.PerformClick();
			f.xmenuFileExit.PerformClick();
			Assert.True( f.Visible );
			Assert.Single( f.m_project.Characters );
			f.MessageAnswer = DialogResult.No;
			// After No (don't save), the dropped file replaces the project.
			f.Form1_DragDrop( f, new DragEventArgs( new DataObject( DataFormats.FileDrop, new string[]{ path } ), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy ) );
			Assert.Equal( 99, f.m_project.Width );
			Sample( f );
			f.xmenuFileClose.PerformClick();
			Assert.Empty( f.m_project.Characters );
			// Questions came from the cancelled close and exit, the drop, and this close.
			Assert.Equal( 4, f.Messages.Count );
			f.xmenuFileExit.PerformClick();
			Assert.False( f.Visible );
		}
	}

	[Fact]
	public void UndoAndRedoSwapSnapshots(){
		using( TestForm f = TestForm.Open() ){
			// Opening the menu updates Undo and Redo; with no history, Undo is off.
			f.menuEdit_DropDownOpening( null, null );
			Assert.False( f.menuEditUndo.Enabled );
			Sample( f );
			// Two undos: one for adding the character and one for Sample's Commit.
			f.menuEditUndo.PerformClick();
			f.menuEditUndo.PerformClick();
			Assert.Empty( f.m_project.Characters );
			f.menuEdit_DropDownOpening( null, null );
			Assert.False( f.menuEditUndo.Enabled );
			Assert.True( f.menuEditRedo.Enabled );
			f.menuEditRedo.PerformClick();
			f.menuEditRedo.PerformClick();
			Assert.Equal( 10, f.m_project.Characters[0].X );
		}
	}

	[Fact]
	public void VideoSizeFrameRateAndLengthRefuseBadValues(){
		using( TestForm f = TestForm.Open() ){
			// Size is entered as WxH; a zero side or a missing height is refused.
			f.Answer( "640x480" );
			f.menuEditVideoSize.PerformClick();
			foreach( string bad in new string[]{ "0x480", "640" } ){
				f.Answer( bad );
				f.menuEditVideoSize.PerformClick();
			}
			Assert.Equal( new Size( 640, 480 ), new Size( f.m_project.Width, f.m_project.Height ) );
			f.Answer( "24" );
			f.menuEditFrameRate.PerformClick();
			f.Answer( "-3" );
			f.menuEditVideoLength.PerformClick();
			f.Answer( "5.5" );
			f.menuEditVideoLength.PerformClick();
			Assert.Equal( 24, f.m_project.FrameRate );
			Assert.Equal( 5.5, f.m_project.Length );
			// The two bad sizes and the negative length give one message each.
			Assert.Equal( 3, f.Messages.Count );
		}
	}

	[Fact]
	public void ShiftCutsAndDropsEntriesBeforeZero(){
		using( TestForm f = TestForm.Open() ){
			Track t = Sample( f )["a"];
			t.Entries.Add( new Entry{ Begin = 3, End = 4 } );
			t.Entries.Add( new Entry{ Begin = 0.5, End = 1.5 } );
			f.property1.SelectedIndex = 0;
			f.property1.SelectedObject = t.Entries[2];
			// Shifting by -1.5 turns [1, 2] into [-0.5, 0.5], cut to [0, 0.5], turns [3, 4] into
			// [1.5, 2.5], and drops [0.5, 1.5] as [-1, 0]. The grid showed the dropped entry, so
			// it falls back to the character.
			f.Answer( "-1.5" );
			f.menuEditShiftTimeline.PerformClick();
			Assert.IsType<Character>( f.property1.SelectedObject );
			Assert.Equal( "0.000 - 0.500 1.500 - 2.500", string.Join( " ", t.Entries ) );
			f.Answer( "x" );
			f.menuEditShiftTimeline.PerformClick();
			// A shift that is not a number gives one message.
			Assert.Single( f.Messages );
		}
	}

	[Fact]
	public void ZOrderDialogAndRenderDrawOnlyWhatEntriesCover(){
		using( TestForm f = TestForm.Open() ){
			Character c = Sample( f );
			Track other = new Track( "blue" ){ Image = Dot( Color.Blue ), X = 10, Y = 20, Z = 5 };
			other.Entries.Add( new Entry{ Begin = 0, End = 1.5 } );
			f.m_project.Others.Add( other );
			// At 0.5 s pixel (0, 0) lies outside both 4 × 4 dots, so it shows the white
			// background; at 1.2 s both dots cover (11, 21) and blue is on top; at 1.7 s only red
			// is shown.
			Assert.Equal( Color.White.ToArgb(), f.m_project.Render( 0.5 ).GetPixel( 0, 0 ).ToArgb() );
			Assert.Equal( Color.Blue.ToArgb(), f.m_project.Render( 1.2 ).GetPixel( 11, 21 ).ToArgb() );
			Assert.Equal( Color.Red.ToArgb(), f.m_project.Render( 1.7 ).GetPixel( 11, 21 ).ToArgb() );
			f.OnDialog = d => {
				ZOrderDialog z = (ZOrderDialog)d;
				z.m_list.SelectedIndex = 1;
				// Moves the second item up one place.
				z.MoveItem( -1 );
				return DialogResult.OK;
			};
			f.menuEditZOrder.PerformClick();
			Assert.Equal( new object[]{ f.m_project.Others[0], f.m_project.Characters[0] }, f.m_project.Objects() );
			// With blue now first in Objects, red is drawn over it, so later objects draw over
			// earlier ones.
			Assert.Equal( Color.Red.ToArgb(), f.m_project.Render( 1.2 ).GetPixel( 11, 21 ).ToArgb() );
		}
	}

	[Fact]
	public void EmptyCharacterAndBackgroundColour(){
		using( TestForm f = TestForm.Open() ){
			f.menuEditAddCharacter.PerformClick();
			Character c = f.m_project.Characters[0];
			// A new character gets base and the five vowel tracks, with base covering the default
			// 10 s.
			Assert.Equal( "base a i u e o", string.Join( " ", c.Tracks ) );
			Assert.Equal( 10, c["base"].Entries.Single().End );
			f.OnDialog = d => {
				// Sets the colour on the form's own dialog, as a user's choice would.
				f.colorDialog1.Color = Color.Black;
				return DialogResult.OK;
			};
			f.menuEditBGColor.PerformClick();
			// The preview is redrawn at once with the new background.
			Assert.Equal( Color.Black.ToArgb(), ( (Bitmap)f.PreviewP.Image ).GetPixel( 0, 0 ).ToArgb() );
		}
	}

	[Fact]
	public void ObjectListEditIsOneUndoStep(){
		using( TestForm f = TestForm.Open() ){
			Sample( f );
			Assert.Equal( f.m_project.Objects(), f.property1.Editing );
			f.property1.m_list.SelectedIndex = 0;
			Assert.Same( f.m_project.Characters[0], f.property1.SelectedObject );
			f.m_project.Characters[0].Name = "x";
			// Raises the grid's change event by reflection, as an edit in the grid would; the form
			// then refreshes the list text and records one undo step.
			typeof( PropertyGrid ).GetMethod( "OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( f.property1.m_grid, new object[]{ new PropertyValueChangedEventArgs( null, null ) } );
			Assert.Equal( "x", f.property1.m_list.Items[0].ToString() );
			f.menuEditUndo.PerformClick();
			// One undo restores the name from before the grid edit.
			Assert.Equal( "キャラクタ1", f.m_project.Characters[0].Name );
		}
	}
}
