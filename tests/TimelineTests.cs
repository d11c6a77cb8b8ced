/*
 * Drives the timeline picture box by calling its mouse and key handlers directly with synthetic
 * events at fixed pixel positions. At the default zoom one second is 50 pixels, so x 50 is 1 s,
 * and the row layout listed below decides which y hits which track. Each test starts from
 * WithCharacter, and most tests check the undo stack as well as the project.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LipSync;
using Xunit;

public class TimelineTests{
	// rows: character 20, base 38, a 56, i 74, u 92, e 110, o 128, other images 146
	static TestForm WithCharacter(){
		TestForm f = TestForm.Open();
		f.menuEditAddCharacter.PerformClick();
		return f;
	}
	static void Mouse( MouseEventHandler h, MouseButtons b, int x, int y ){
		h( null, new MouseEventArgs( b, 1, x, y, 0 ) );
	}
	/// <summary>
	/// Sends a full press, move and release at one height, which the timeline treats as one
	/// gesture.
	/// </summary>
	static void Drag( TestForm f, int x0, int x1, int y ){
		Mouse( f.pictureBox1_MouseDown, MouseButtons.Left, x0, y );
		Mouse( f.pictureBox1_MouseMove, MouseButtons.Left, x1, y );
		Mouse( f.pictureBox1_MouseUp, MouseButtons.Left, x1, y );
	}

	[Fact]
	public void DraggingMakesMovesAndResizesEntriesOneUndoStepEach(){
		using( TestForm f = WithCharacter() ){
			Track a = f.m_project.Characters[0]["a"];
			// Starting on an empty part of row a at y 60 creates an entry, so 50→100 px becomes 1
			// s to 2 s.
			Drag( f, 50, 100, 60 );
			Assert.Equal( "1.000 - 2.000", a.Entries.Single().ToString() );
			// Starting at x 75, which is inside the entry, moves the whole entry by 50 px (1 s).
			Drag( f, 75, 125, 60 );
			Assert.Equal( "2.000 - 3.000", a.Entries.Single().ToString() );
			// Starting at x 150, the entry's end at 3 s, drags that edge out to 4 s.
			Drag( f, 150, 200, 60 );
			Assert.Equal( "2.000 - 4.000", a.Entries.Single().ToString() );
			// A drag that does not move adds no entry; the undo count of 4 is the added character
			// plus create, move and resize.
			Drag( f, 300, 300, 60 );
			Assert.Single( a.Entries );
			Assert.Equal( 4, f.m_undo.Count );
			f.menuEditUndo.PerformClick();
			Assert.Equal( "2.000 - 3.000", f.m_project.Characters[0]["a"].Entries.Single().ToString() );
		}
	}

	[Fact]
	public void ClickSelectsAndDeleteRemovesTheEntry(){
		using( TestForm f = WithCharacter() ){
			Drag( f, 50, 100, 60 );
			// A click at 70 px (1.4 s) lands inside the entry, so both the character and the entry
			// become selected.
			Mouse( f.pictureBox1_MouseClick, MouseButtons.Left, 70, 60 );
			Assert.Same( f.m_project.Characters[0], f.property1.SelectedItem );
			Assert.Same( f.m_project.Characters[0]["a"].Entries[0], f.property1.SelectedObject );
			f.pictureBox1_PreviewKeyDown( null, new PreviewKeyDownEventArgs( Keys.Delete ) );
			Assert.Empty( f.m_project.Characters[0]["a"].Entries );
			// After the delete there is nothing under the cursor, so the selection falls back to
			// the track itself.
			Mouse( f.pictureBox1_MouseDown, MouseButtons.Left, 70, 60 );
			Mouse( f.pictureBox1_MouseClick, MouseButtons.Left, 70, 60 );
			Assert.Same( f.m_project.Characters[0]["a"], f.property1.SelectedObject );
		}
	}

	[Fact]
	public void ContextMenuDoubleClickAndDropSetAndAddImages(){
		string png = TestForm.Temp( "face.png" );
		// The file holds text rather than an image, so the first double-click on row i fails and
		// leaves the single message checked below.
		System.IO.File.WriteAllText( png, "x" );
		using( TestForm f = WithCharacter() ){
			f.Answer( png );
			Mouse( f.pictureBox1_MouseDoubleClick, MouseButtons.Left, 50, 78 );
			// The same path now holds a valid 8×6 bitmap, so the second double-click sets the
			// image and adds the second undo step.
			new Bitmap( 8, 6 ).Save( png );
			Mouse( f.pictureBox1_MouseDown, MouseButtons.Left, 50, 78 );
			Mouse( f.pictureBox1_MouseDoubleClick, MouseButtons.Left, 50, 78 );
			Mouse( f.pictureBox1_MouseUp, MouseButtons.Left, 50, 78 );
			Assert.Equal( 8, f.m_project.Characters[0]["i"].Image.Width );
			Assert.Equal( 2, f.m_undo.Count );
			Assert.Single( f.Messages );
			// A right-click on the other-images row at y 150 opens a menu whose first item adds an
			// image named after the file without its extension.
			Mouse( f.pictureBox1_MouseUp, MouseButtons.Right, 5, 150 );
			Assert.Equal( "イメージを追加", f.cmenu.Items[0].Text );
			f.cmenu.Items[0].PerformClick();
			Assert.Equal( "face", f.m_project.Others.Single().Name );
			// y 168 is the row below the other-images header, where the newly added image sits;
			// hovering there shows its preview.
			Mouse( f.pictureBox1_MouseMove, MouseButtons.None, 60, 168 );
			Assert.True( f.preview_image.Visible );
			f.preview_image_MouseLeave( null, null );
			Assert.False( f.preview_image.Visible );
			f.Form1_DragDrop( f, new DragEventArgs( new DataObject( DataFormats.FileDrop, new string[]{ png } ), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy ) );
			Assert.Equal( 2, f.m_project.Others.Count );
			// On row i only the set-image item is offered, while on row base at y 38 the single
			// item deletes; the test expects base to have no entries after it runs.
			Mouse( f.pictureBox1_MouseUp, MouseButtons.Right, 250, 74 );
			Assert.Equal( "画像を設定", f.cmenu.Items.Cast<ToolStripItem>().Single().Text );
			Mouse( f.pictureBox1_MouseUp, MouseButtons.Right, 250, 38 );
			Assert.Equal( "削除", f.cmenu.Items.Cast<ToolStripItem>().Single().Text );
			f.cmenu.Items[0].PerformClick();
			Assert.Empty( f.m_project.Characters[0]["base"].Entries );
			// A right-click on the character row at y 20, followed by the first menu item, removes
			// the whole character.
			Mouse( f.pictureBox1_MouseUp, MouseButtons.Right, 5, 20 );
			f.cmenu.Items[0].PerformClick();
			Assert.Empty( f.m_project.Characters );
		}
	}

	[Fact]
	public void RulerSeeksAndSetsTheRepeatRange(){
		using( TestForm f = WithCharacter() ){
			// y 5 lies above the first row, in the ruler, so dragging there seeks; 150 px is 3 s.
			Mouse( f.pictureBox1_MouseDown, MouseButtons.Left, 100, 5 );
			Mouse( f.pictureBox1_MouseMove, MouseButtons.Left, 150, 5 );
			Mouse( f.pictureBox1_MouseUp, MouseButtons.Left, 150, 5 );
			Assert.Equal( 3, f.m_time );
			// Right-clicks at 50 and 200 px set the repeat range to 1 s and 4 s, and reset returns
			// it to the full 10 s project.
			Mouse( f.pictureBox1_MouseDown, MouseButtons.Right, 50, 5 );
			f.cmenuRepeat_Opening( null, null );
			f.cmenuRepeatStart.PerformClick();
			Mouse( f.pictureBox1_MouseDown, MouseButtons.Right, 200, 5 );
			f.cmenuRepeat_Opening( null, null );
			f.cmenuRepeatEnd.PerformClick();
			Assert.Equal( new double[]{ 1, 4 }, new double[]{ f.RepeatStart, f.RepeatEnd } );
			f.cmenuRepeatReset.PerformClick();
			Assert.Equal( new double[]{ 0, 10 }, new double[]{ f.RepeatStart, f.RepeatEnd } );
		}
	}

	[Fact]
	public void FoldingZoomAndScrollingChangeTheRows(){
		using( TestForm f = WithCharacter() ){
			Assert.Equal( 8, f.m_rows.Count );
			// Clicking the side panel at the character row folds it, leaving only the character
			// row and the other-images row.
			Mouse( f.side_MouseClick, MouseButtons.Left, 9, 25 );
			Assert.Equal( 2, f.m_rows.Count );
			Assert.Equal( "その他のイメージ", f.RowAt( 40 ).Label );
			Mouse( f.side_MouseClick, MouseButtons.Left, 9, 25 );
			Assert.Equal( 8, f.m_rows.Count );
			f.menuVisualZoomIn.PerformClick();
			Assert.Equal( 100, f.TimeToX( 1 ) );
			f.menuVisualZoomOut.PerformClick();
			Assert.Equal( 50, f.TimeToX( 1 ) );
			f.menuVisualZoomIn.PerformClick();
			// After two zoom-ins the timeline is wider than the picture box, so the horizontal
			// scroll bar turns on.
			f.menuVisualZoomIn.PerformClick();
			Assert.True( f.hScrollBar1.Enabled );
			f.menuVisualSync.Checked = true;
			f.play_pause.PerformClick();
			// With sync on, playing on to 9 s scrolls the view far enough that x for 9 s stays
			// inside the box.
			f.Advance( 9 );
			Assert.InRange( f.TimeToX( 9 ), 0, f.pictureBox1.Width );
			f.pictureBox1.Height = 120;
			f.Form1_Resize( null, null );
			Assert.True( f.vScrollBar1.Enabled );
			// Rows are 18 px apart, so scrolling by 36 shifts row a from y 56 up to 20, and y 25
			// now hits it.
			f.vScrollBar1.Value = 36;
			f.vScrollBar1_Scroll( null, null );
			Assert.Equal( "a", f.RowAt( 25 ).Label );
			f.m_project.VsqTracks.Add( new VsqTrack{ Name = "v" } );
			// Showing the VSQ tracks puts a VSQ row at the top and pushes row a down by one row.
			f.menuVisualVsqTrack.Checked = true;
			Assert.Equal( "VSQ", f.RowAt( 25 ).Label );
			Assert.Equal( "a", f.RowAt( 60 ).Label );
		}
	}

	[Fact]
	public void QuantizeSnapsPlainAndTriplet(){
		using( TestForm f = WithCharacter() ){
			f.menuToolQuantize08.PerformClick();
			Assert.True( f.menuToolQuantize08.Checked && !f.menuToolQuantizeOff.Checked && !f.menuToolQuantize04.Checked );
			// With eighth-note quantize, 0.3 s snaps to 0.25 s; in triplet mode it snaps to 1/3 s
			// instead.
			Assert.Equal( 0.25, f.Snap( 0.3 ), 9 );
			f.menuToolQuantizeTriplet.PerformClick();
			Assert.Equal( 1 / 3.0, f.Snap( 0.3 ), 9 );
			// 16 px and 52 px are 0.32 s and 1.04 s, which the triplet grid snaps to 0.333 s and
			// 1.000 s.
			Drag( f, 16, 52, 60 );
			Assert.Equal( "0.333 - 1.000", f.m_project.Characters[0]["a"].Entries.Single().ToString() );
			f.menuToolQuantizeOff.PerformClick();
			Assert.Equal( 0.3, f.Snap( 0.3 ) );
		}
	}

	[Fact]
	public void RealTimeKeysStartAndEndEntries(){
		using( TestForm f = WithCharacter() ){
			f.property1.SelectedIndex = 0;
			f.menuEditRealTime.PerformClick();
			f.play_pause.PerformClick();
			f.Advance( 1 );
			// In real-time mode a key press starts an entry on the matching track at the play
			// time, and the next key press ends the open entry.
			f.pictureBox1_PreviewKeyDown( null, new PreviewKeyDownEventArgs( Keys.A ) );
			f.Advance( 2 );
			f.pictureBox1_PreviewKeyDown( null, new PreviewKeyDownEventArgs( Keys.E ) );
			// 0x102 is WM_CHAR; a typed 'e' must be used up as a real-time key and not open the
			// Edit menu through its &E shortcut.
			Message m = Message.Create( f.Handle, 0x102, (IntPtr)'e', IntPtr.Zero );
			f.PreProcessMessage( ref m );
			Assert.False( f.menuEdit.DropDown.Visible );
			f.Advance( 2.5 );
			// Space at 2.5 s ends the open e entry without starting a new one.
			f.pictureBox1_PreviewKeyDown( null, new PreviewKeyDownEventArgs( Keys.Space ) );
			Character c = f.m_project.Characters[0];
			Assert.Equal( "1.000 - 2.000", c["a"].Entries.Single().ToString() );
			Assert.Equal( "2.000 - 2.500", c["e"].Entries.Single().ToString() );
			// The one extra undo step is the added character, leaving two steps for the two
			// recorded entries.
			Assert.Equal( 2, f.m_undo.Count - 1 );
		}
	}
}
