/*
 * Draws and edits the timeline: a time ruler on top, then one row per group header and per track,
 * with VSQ notes and image entries as boxes placed by time times zoom minus the horizontal scroll.
 * BuildRows rebuilds the row list and every row's Top from the project, the folded set and the
 * vertical scroll, and it runs again before each paint and after each vertical scroll. A left
 * press sets a drag mode in m_drag (seek, new, resize or move) that MouseMove follows until
 * EndDrag clears it and calls Commit. Keys delete the selected entry or, during playback with
 * real-time input on, open and close entries on the selected character's mouth tracks, and Snap
 * rounds edited times to the quantize grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LipSync{
	partial class Form1{
		/// <summary>
		/// Pixels per second restored by zoom reset; TimeToX multiplies seconds by the current
		/// zoom.
		/// </summary>
		internal const float DefaultZoom = 50;
		internal const int RulerHeight = 20;
		internal const int RowHeight = 18;
		/// <summary>
		/// Pixel slack past an entry's right edge: EntryAt still hits within it, and MouseDown
		/// treats a press this close to End as a resize.
		/// </summary>
		const int EdgeWidth = 3;
		const string GroupVsq = "VSQ";
		const string GroupOthers = "その他のイメージ";

		/// <summary>A row of the timeline: a group header (a VSQ group, a character, the other images) or a track in it.</summary>
		internal class Row{
			/// <summary>
			/// The group key (a string or a Character), a VsqTrack or a Track.
			/// </summary>
			public object Item;
			/// <summary>
			/// Key shared by a header and its tracks, and the key looked up in m_folded.
			/// </summary>
			public object Group;
			public bool Header;
			/// <summary>
			/// Pixel y of the row in pictureBox1 after scrolling, set by BuildRows.
			/// </summary>
			public int Top;
			public string Label{
				get{
					return Item.ToString();
				}
			}
		}
		/// <summary>
		/// Group keys whose track rows AddGroup leaves out; a click on a header in the side panel
		/// toggles its key.
		/// </summary>
		internal HashSet<object> m_folded = new HashSet<object>();
		internal List<Row> m_rows = new List<Row>();
		/// <summary>
		/// Height of the VSQ rows kept in place under the ruler while the VSQ visual item is
		/// checked; non-VSQ rows are hidden and clipped above ruler plus this height.
		/// </summary>
		int m_pinned_height;
		/// <summary>
		/// Current drag mode, or null when no drag is under way.
		/// </summary>
		string m_drag;
		Track m_drag_track;
		Entry m_drag_entry;
		/// <summary>
		/// Seconds between the press point and the entry's Begin, so a moved entry stays under the
		/// same point of the cursor.
		/// </summary>
		double m_drag_offset;
		internal Point m_mouse;
		/// <summary>
		/// Time under the mouse when the repeat menu opened; the start and end items use it.
		/// </summary>
		internal double m_repeat_clicked;
		/// <summary>
		/// Entry that real-time input has open; EndRealTime sets its End.
		/// </summary>
		internal Entry m_realtime_entry;

		#region rows and layout
		void BuildRows(){
			m_rows.Clear();
			if( m_project.VsqTracks.Count > 0 ){
				AddGroup( GroupVsq, GroupVsq, m_project.VsqTracks );
			}
			foreach( Character c in m_project.Characters ){
				AddGroup( c, c, c.Tracks );
			}
			AddGroup( GroupOthers, GroupOthers, m_project.Others );
			// Leading VSQ rows stay unscrolled only while the VSQ item is checked; at the first
			// other row the height so far becomes m_pinned_height and the scroll is subtracted
			// from there on. E.g. a VSQ header and one track sit at 20 and 38, pinned height is
			// 36, and with scroll 18 the next row gets Top 38, which RowShown hides since it needs
			// Top at least 20+36-17 = 39.
			bool scrolled = false;
			int y = RulerHeight;
			foreach( Row r in m_rows ){
				if( !scrolled && !( menuVisualVsqTrack.Checked && r.Group as string == GroupVsq ) ){
					m_pinned_height = y - RulerHeight;
					y -= vScrollBar1.Value;
					scrolled = true;
				}
				r.Top = y;
				y += RowHeight;
			}
		}
		/// <summary>
		/// Adds the header row, then one row per child unless the group is folded.
		/// </summary>
		void AddGroup( object item, object group, System.Collections.IEnumerable children ){
			m_rows.Add( new Row{ Item = item, Group = group, Header = true } );
			if( !m_folded.Contains( group ) ){
				foreach( object o in children ){
					m_rows.Add( new Row{ Item = o, Group = group } );
				}
			}
		}
		/// <summary>
		/// First shown row whose band holds y; null over the ruler or below the last row.
		/// </summary>
		internal Row RowAt( int y ){
			return m_rows.FirstOrDefault( r => RowShown( r ) && r.Top <= y && y < r.Top + RowHeight );
		}
		/// <summary>
		/// A row counts as shown while any pixel lies below the area it must not cover: VSQ rows
		/// below the ruler, other rows below the ruler plus the pinned VSQ rows. A row with Top =
		/// top - 17 still has its last pixel at top, so it is kept.
		/// </summary>
		bool RowShown( Row r ){
			int top = r.Group as string == GroupVsq ? RulerHeight : RulerHeight + m_pinned_height;
			return r.Top >= top - RowHeight + 1;
		}
		/// <summary>The character a track row belongs to, or the other image itself.</summary>
		object OwnerOf( Row r ){
			// Tracks of a character resolve to the character; for any other row the item itself is
			// returned.
			return r.Group is Character ? r.Group : r.Item;
		}
		/// <summary>
		/// E.g. zoom 50, t = 2.5 s and scroll 100 give 125 - 100 = 25.
		/// </summary>
		internal int TimeToX( double t ){
			return (int)Math.Round( t * m_settings.Zoom ) - hScrollBar1.Value;
		}
		/// <summary>
		/// Inverse of TimeToX, clamped at 0 so a point left of time 0 gives no negative time.
		/// </summary>
		internal double XToTime( int x ){
			return Math.Max( 0, ( x + hScrollBar1.Value ) / (double)m_settings.Zoom );
		}
		/// <summary>
		/// Horizontal content is the project length in pixels plus a 20-pixel margin. BuildRows
		/// runs before the vertical range is set so the row count is known, and again after,
		/// because SetScroll may clamp the scroll value and so shift every Top.
		/// </summary>
		void LayoutTimeline(){
			int width = Math.Max( 1, pictureBox1.Width );
			int content = (int)( m_project.Length * m_settings.Zoom ) + 20;
			SetScroll( hScrollBar1, content, width );
			BuildRows();
			SetScroll( vScrollBar1, m_rows.Count * RowHeight + RulerHeight, Math.Max( 1, pictureBox1.Height ) );
			BuildRows();
			pictureBox1.Invalidate();
			side.Invalidate();
		}
		/// <summary>
		/// Value can reach Maximum - LargeChange + 1, so the current value is clamped into that
		/// range; e.g. content 1000 and view 300 allow 0 to 701. When content fits, the bar is
		/// disabled and reset to 0.
		/// </summary>
		static void SetScroll( ScrollBar bar, int content, int view ){
			bar.Enabled = content > view;
			bar.Minimum = 0;
			bar.LargeChange = view;
			bar.SmallChange = Math.Max( 1, view / 10 );
			bar.Maximum = Math.Max( view, content );
			bar.Value = Math.Max( 0, Math.Min( bar.Value, bar.Maximum - bar.LargeChange + 1 ) );
			if( !bar.Enabled ){
				bar.Value = 0;
			}
		}
		/// <summary>
		/// Horizontal scroll changes only TimeToX, so a repaint is enough; vertical scroll moves
		/// rows, so Tops are rebuilt first.
		/// </summary>
		internal void hScrollBar1_Scroll( object sender, ScrollEventArgs e ){
			pictureBox1.Invalidate();
		}
		internal void vScrollBar1_Scroll( object sender, ScrollEventArgs e ){
			BuildRows();
			pictureBox1.Invalidate();
			side.Invalidate();
		}
		/// <summary>
		/// Doubling or halving pixels per second; LayoutTimeline resizes the horizontal range to
		/// match.
		/// </summary>
		internal void menuVisualZoomIn_Click( object sender, EventArgs e ){
			m_settings.Zoom *= 2;
			LayoutTimeline();
		}
		internal void menuVisualZoomOut_Click( object sender, EventArgs e ){
			m_settings.Zoom /= 2;
			LayoutTimeline();
		}
		internal void menuVisualZoomReset_Click( object sender, EventArgs e ){
			m_settings.Zoom = DefaultZoom;
			LayoutTimeline();
		}
		internal void side_MouseClick( object sender, MouseEventArgs e ){
			Row r = RowAt( e.Y );
			if( r != null && r.Header ){
				// Remove returns false when the group wasn't folded, in which case it is folded
				// now.
				if( !m_folded.Remove( r.Group ) ){
					m_folded.Add( r.Group );
				}
				LayoutTimeline();
			}
		}
		internal void side_Paint( object sender, PaintEventArgs e ){
			// Each visible header gets a box with a horizontal stroke; folded groups also get a
			// vertical one, making a plus.
			foreach( Row r in m_rows.Where( x => x.Header && RowShown( x ) ) ){
				Rectangle box = new Rectangle( 4, r.Top + 4, 10, 10 );
				e.Graphics.FillRectangle( Brushes.White, box );
				e.Graphics.DrawRectangle( Pens.Black, box );
				e.Graphics.DrawLine( Pens.Black, 6, r.Top + 9, 12, r.Top + 9 );
				if( m_folded.Contains( r.Group ) ){
					e.Graphics.DrawLine( Pens.Black, 9, r.Top + 6, 9, r.Top + 12 );
				}
			}
		}
		#endregion

		#region drawing
		internal void pictureBox1_Paint( object sender, PaintEventArgs e ){
			Graphics g = e.Graphics;
			int w = pictureBox1.Width;
			// Rows are rebuilt first so their Tops match the current scroll.
			BuildRows();
			g.Clear( Color.White );
			Font font = Font;
			foreach( Row r in m_rows.Where( x => RowShown( x ) ) ){
				// Non-VSQ rows are clipped to below the pinned VSQ rows so scrolled rows never
				// paint over them; the clip is reset after each row.
				if( r.Group as string != GroupVsq ){
					g.SetClip( new Rectangle( 0, RulerHeight + m_pinned_height, w, pictureBox1.Height ) );
				}
				if( r.Header ){
					g.FillRectangle( Brushes.LightSteelBlue, 0, r.Top, w, RowHeight );
				}
				VsqTrack v = r.Item as VsqTrack;
				Track t = r.Item as Track;
				if( v != null ){
					foreach( VsqNote n in v.Notes ){
						Rectangle rc = new Rectangle( TimeToX( n.Begin ), r.Top + 1, TimeToX( n.End ) - TimeToX( n.Begin ), RowHeight - 2 );
						g.FillRectangle( Brushes.LightPink, rc );
						g.DrawRectangle( Pens.IndianRed, rc );
						g.DrawString( n.Lyric, font, Brushes.Black, rc.X + 1, rc.Y + 1 );
					}
				}else if( t != null ){
					foreach( Entry en in t.Entries ){
						Rectangle rc = new Rectangle( TimeToX( en.Begin ), r.Top + 1, TimeToX( en.End ) - TimeToX( en.Begin ), RowHeight - 2 );
						// The entry shown in the property grid is drawn orange.
						g.FillRectangle( en == property1.SelectedObject ? Brushes.Orange : Brushes.LightGreen, rc );
						g.DrawRectangle( Pens.DarkGreen, rc );
					}
				}
				// Headers are indented 2 pixels, tracks 12.
				g.DrawString( r.Label, font, Brushes.Black, r.Header ? 2 : 12, r.Top + 2 );
				g.DrawLine( Pens.LightGray, 0, r.Top + RowHeight - 1, w, r.Top + RowHeight - 1 );
				g.ResetClip();
			}
			// The ruler is painted after the rows, over any row that reaches into it.
			g.FillRectangle( Brushes.Gainsboro, 0, 0, w, RulerHeight );
			// Repeat band on the upper half of the ruler, drawn when either end is set (-1 means
			// unset).
			if( m_repeat_start >= 0 || m_repeat_end >= 0 ){
				g.FillRectangle( Brushes.LightSkyBlue, TimeToX( RepeatStart ), 0, TimeToX( RepeatEnd ) - TimeToX( RepeatStart ), RulerHeight / 2 );
			}
			// Labels at least 40 pixels apart, in whole seconds: zoom 50 gives ceil(0.8) = 1 s,
			// zoom 12.5 gives ceil(3.2) = 4 s.
			int step = Math.Max( 1, (int)Math.Ceiling( 40 / m_settings.Zoom ) );
			for( int s = 0; s <= m_project.Length; s += step ){
				int x = TimeToX( s );
				g.DrawLine( Pens.Black, x, RulerHeight - 6, x, RulerHeight );
				g.DrawString( s + "s", font, Brushes.Black, x + 1, 2 );
			}
			if( menuVisualBars.Checked ){
				// Bar length in ticks: 480 * 4 * 4 / 4 = 1920 for 4/4, 480 * 4 * 6 / 8 = 1440 for
				// 6/8; each bar line after 0 is placed through the tempo list.
				double bar = m_project.TicksPerQuarter * 4.0 * m_project.BeatsPerBar / m_project.BeatUnit;
				for( int i = 1; m_project.ClockToSec( i * bar ) <= m_project.Length; i++ ){
					int x = TimeToX( m_project.ClockToSec( i * bar ) );
					g.DrawLine( Pens.SlateGray, x, RulerHeight, x, pictureBox1.Height );
				}
			}
			// Shades everything past the project end.
			int end = TimeToX( m_project.Length );
			g.FillRectangle( Brushes.DarkGray, end, 0, Math.Max( 0, w - end ), pictureBox1.Height );
			int cursor = TimeToX( m_time );
			g.DrawLine( Pens.Red, cursor, 0, cursor, pictureBox1.Height );
		}
		#endregion

		#region mouse and keys
		Entry EntryAt( Track t, int x ){
			// Last match, so where entries overlap the one later in the list, which is painted on
			// top, wins.
			return t.Entries.LastOrDefault( en => TimeToX( en.Begin ) <= x && x <= TimeToX( en.End ) + EdgeWidth );
		}
		internal void pictureBox1_MouseDown( object sender, MouseEventArgs e ){
			// Kept for the repeat menu, which reads the time under this point when it opens.
			m_mouse = e.Location;
			if( e.Button != MouseButtons.Left ){
				return;
			}
			if( e.Y < RulerHeight ){
				m_drag = "seek";
				Seek( XToTime( e.X ) );
				return;
			}
			Row r = RowAt( e.Y );
			Track t = r == null ? null : r.Item as Track;
			if( t == null ){
				return;
			}
			m_drag_track = t;
			m_drag_entry = EntryAt( t, e.X );
			double time = XToTime( e.X );
			// A press on empty track space creates a zero-length snapped entry that dragging
			// widens; a press within EdgeWidth of End resizes; any other press moves the entry.
			if( m_drag_entry == null ){
				m_drag = "new";
				m_drag_entry = new Entry{ Begin = Snap( time ), End = Snap( time ) };
				t.Entries.Add( m_drag_entry );
			}else if( Math.Abs( e.X - TimeToX( m_drag_entry.End ) ) <= EdgeWidth ){
				m_drag = "resize";
			}else{
				m_drag = "move";
				m_drag_offset = time - m_drag_entry.Begin;
			}
		}
		internal void pictureBox1_MouseMove( object sender, MouseEventArgs e ){
			m_mouse = e.Location;
			double time = XToTime( e.X );
			if( m_drag == "seek" ){
				Seek( time );
			}else if( m_drag == "move" ){
				double length = m_drag_entry.End - m_drag_entry.Begin;
				// Moving keeps the length and clamps Begin at 0, so an entry dragged left stops at
				// time 0.
				m_drag_entry.Begin = Math.Max( 0, Snap( time - m_drag_offset ) );
				m_drag_entry.End = m_drag_entry.Begin + length;
			}else if( m_drag != null ){
				// Both new and resize drags set End, never below Begin.
				m_drag_entry.End = Math.Max( m_drag_entry.Begin, Snap( time ) );
			}else{
				Row r = RowAt( e.Y );
				Track t = r == null ? null : r.Item as Track;
				preview_image.Visible = t != null && t.Image != null;
				if( preview_image.Visible ){
					preview_image.Image = t.Image;
					// Without a drag, hovering a track with an image shows it 16 pixels right of
					// and below the cursor, kept inside Panel2's width and pictureBox1's height.
					preview_image.Location = new Point( Math.Min( pictureBox1.Left + e.X + 16, Math.Max( 0, Panels.Panel2.Width - preview_image.Width ) ), pictureBox1.Top + Math.Min( e.Y + 16, Math.Max( 0, pictureBox1.Height - preview_image.Height ) ) );
				}
			}
			if( m_drag != null && m_drag != "seek" ){
				pictureBox1.Invalidate();
				UpdatePreview();
			}
		}
		internal void pictureBox1_MouseUp( object sender, MouseEventArgs e ){
			m_mouse = e.Location;
			// Right-button release opens the repeat menu over the ruler and the row menu
			// elsewhere, and leaves any drag as it is.
			if( e.Button == MouseButtons.Right ){
				if( e.Y < RulerHeight ){
					cmenuRepeat.Show( pictureBox1, e.Location );
				}else{
					ShowContextMenu( RowAt( e.Y ), e.X, e.Location );
				}
				return;
			}
			EndDrag();
		}
		void EndDrag(){
			if( m_drag == null ){
				return;
			}
			// A new entry that was never widened is removed, so a plain click leaves no empty
			// entry. With m_drag null this returns at once, so repeated calls do nothing.
			if( m_drag == "new" && m_drag_entry.End <= m_drag_entry.Begin ){
				m_drag_track.Entries.Remove( m_drag_entry );
			}
			m_drag = null;
			m_drag_entry = null;
			Commit();
		}
		internal void pictureBox1_MouseClick( object sender, MouseEventArgs e ){
			EndDrag();
			Row r = RowAt( e.Y );
			// String items are the VSQ and other-image headers; those and VSQ tracks are not
			// selectable, while character headers select the character.
			if( e.Button != MouseButtons.Left || e.Y < RulerHeight || r == null || r.Item is string || r.Item is VsqTrack ){
				return;
			}
			Select( OwnerOf( r ) );
			Track t = r.Item as Track;
			Entry en = t == null ? null : EntryAt( t, e.X );
			// The property grid gets the entry under the cursor, or the row's item when there is
			// none.
			property1.SelectedObject = en ?? r.Item;
			pictureBox1.Invalidate();
		}
		internal void pictureBox1_MouseDoubleClick( object sender, MouseEventArgs e ){
			EndDrag();
			Row r = RowAt( e.Y );
			if( e.Y >= RulerHeight && r != null && r.Item is Track ){
				SetImage( (Track)r.Item );
			}
		}
		void SetImage( Track t ){
			string file = AskFile( dialogImage );
			// The image changes only when a file was chosen and loaded; otherwise the track is
			// left as it is.
			Bitmap b = file == null ? null : LoadImage( file );
			if( b != null ){
				t.Image = b;
				Commit();
			}
		}
		internal void AddOther( string file ){
			Bitmap b = LoadImage( file );
			if( b == null ){
				return;
			}
			// The new track is named after the file, shown over the whole project length and given
			// the next Z, so it is drawn over every existing object.
			Track t = new Track( System.IO.Path.GetFileNameWithoutExtension( file ) );
			t.Image = b;
			t.Entries.Add( new Entry{ Begin = 0, End = m_project.Length } );
			t.Z = m_project.NextZ();
			m_project.Others.Add( t );
			Commit();
		}
		void ShowContextMenu( Row r, int x, Point at ){
			// The menu is rebuilt on each call and shown only when it got an item.
			cmenu.Items.Clear();
			if( r == null ){
				return;
			}
			Track t = r.Item as Track;
			// With an entry under the cursor only its delete item is offered; otherwise image
			// setting for tracks, delete for character headers and other-image tracks, and image
			// adding on the other-images header.
			Entry en = t == null || r.Header ? null : EntryAt( t, x );
			if( en != null ){
				cmenu.Items.Add( "削除", null, delegate{ t.Entries.Remove( en ); property1.SelectedObject = null; Commit(); } );
			}else{
				if( t != null ){
					cmenu.Items.Add( "画像を設定", null, delegate{ SetImage( t ); } );
				}
				if( r.Item is Character || ( t != null && r.Group as string == GroupOthers ) ){
					cmenu.Items.Add( "削除", null, delegate{
						if( r.Item is Character ){
							m_project.Characters.Remove( (Character)r.Item );
						}else{
							m_project.Others.Remove( t );
						}
						Commit();
					} );
				}
				if( r.Header && r.Group as string == GroupOthers ){
					cmenu.Items.Add( "イメージを追加", null, delegate{
						string file = AskFile( dialogImage );
						if( file != null ){
							AddOther( file );
						}
					} );
				}
			}
			if( cmenu.Items.Count > 0 ){
				cmenu.Show( pictureBox1, at );
			}
		}
		internal void pictureBox1_MouseEnter( object sender, EventArgs e ){
			// Focus lets PreviewKeyDown receive keys while the pointer is over the timeline.
			pictureBox1.Focus();
		}
		internal void pictureBox1_MouseLeave( object sender, EventArgs e ){
			// The preview stays while the pointer moves onto it; its own MouseLeave hides it then.
			if( !preview_image.Bounds.Contains( Panels.Panel2.PointToClient( Control.MousePosition ) ) ){
				preview_image.Visible = false;
			}
		}
		internal void preview_image_MouseLeave( object sender, EventArgs e ){
			preview_image.Visible = false;
		}
		internal void pictureBox1_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e ){
			Entry en = property1.SelectedObject as Entry;
			if( e.KeyCode == Keys.Delete && en != null ){
				// The selected entry is removed from whichever other-image or character track
				// holds it.
				foreach( Track t in m_project.Others.Concat( m_project.Characters.SelectMany( c => c.Tracks ) ) ){
					t.Entries.Remove( en );
				}
				property1.SelectedObject = null;
				Commit();
			}
			if( !menuEditRealTime.Checked || !Playing ){
				return;
			}
			string shape = null;
			// A vowel key closes any open entry and opens a zero-length one at m_time on the
			// selected character's track of that name; N or space only closes; other keys do
			// nothing.
			switch( e.KeyCode ){
				case Keys.A: shape = "a"; break;
				case Keys.I: shape = "i"; break;
				case Keys.U: shape = "u"; break;
				case Keys.E: shape = "e"; break;
				case Keys.O: shape = "o"; break;
				case Keys.N:
				case Keys.Space:
					EndRealTime();
					return;
				default:
					return;
			}
			EndRealTime();
			Character ch = SelectedCharacter;
			Track track = ch == null ? null : ch[shape];
			if( track != null ){
				m_realtime_entry = new Entry{ Begin = m_time, End = m_time };
				track.Entries.Add( m_realtime_entry );
			}
		}
		/// <summary>While real-time input takes the keys, a letter opens no menu.</summary>
		protected override bool ProcessDialogChar( char charCode ){
			return ( menuEditRealTime.Checked && Playing ) || base.ProcessDialogChar( charCode );
		}
		/// <summary>Ends the entry real-time input has open, at the current time.</summary>
		void EndRealTime(){
			if( m_realtime_entry == null ){
				return;
			}
			// End is kept at or after Begin, e.g. when m_time has moved back since the entry
			// opened.
			m_realtime_entry.End = Math.Max( m_realtime_entry.Begin, m_time );
			m_realtime_entry = null;
			Commit();
		}
		#endregion

		#region repeat range and quantize
		internal void cmenuRepeat_Opening( object sender, System.ComponentModel.CancelEventArgs e ){
			m_repeat_clicked = XToTime( m_mouse.X );
		}
		internal void cmenuRepeatStart_Click( object sender, EventArgs e ){
			// Both ends are clamped to the project length.
			m_repeat_start = Math.Min( m_repeat_clicked, m_project.Length );
			pictureBox1.Invalidate();
		}
		internal void cmenuRepeatEnd_Click( object sender, EventArgs e ){
			m_repeat_end = Math.Min( m_repeat_clicked, m_project.Length );
			pictureBox1.Invalidate();
		}
		internal void cmenuRepeatReset_Click( object sender, EventArgs e ){
			m_repeat_start = -1;
			m_repeat_end = -1;
			pictureBox1.Invalidate();
		}
		/// <summary>t snapped to the quantize grid (from the tempo list, 120 BPM without a VSQ).</summary>
		internal double Snap( double t ){
			if( m_settings.Quantize <= 0 ){
				return t;
			}
			// Grid in ticks: an eighth is 480 * 4 / 8 = 240, or 160 as a triplet. At 120 BPM, 0.3
			// s is 288 ticks, 288 / 240 = 1.2 rounds to 1, giving 240 ticks = 0.25 s.
			double grid = m_project.TicksPerQuarter * 4.0 / m_settings.Quantize * ( m_settings.Triplet ? 2.0 / 3.0 : 1.0 );
			return m_project.ClockToSec( Math.Round( m_project.SecToClock( t ) / grid ) * grid );
		}
		/// <summary>
		/// Sets the grid and moves the check mark; 0 or less turns snapping off.
		/// </summary>
		void SetQuantize( int n ){
			m_settings.Quantize = n;
			menuToolQuantize04.Checked = n == 4;
			menuToolQuantize08.Checked = n == 8;
			menuToolQuantize16.Checked = n == 16;
			menuToolQuantize32.Checked = n == 32;
			menuToolQuantize64.Checked = n == 64;
			menuToolQuantizeOff.Checked = n <= 0;
		}
		internal void menuToolQuantize04_Click( object sender, EventArgs e ){
			SetQuantize( 4 );
		}
		internal void menuToolQuantize08_Click( object sender, EventArgs e ){
			SetQuantize( 8 );
		}
		internal void menuToolQuantize16_Click( object sender, EventArgs e ){
			SetQuantize( 16 );
		}
		internal void menuToolQuantize32_Click( object sender, EventArgs e ){
			SetQuantize( 32 );
		}
		internal void menuToolQuantize64_Click( object sender, EventArgs e ){
			SetQuantize( 64 );
		}
		internal void menuToolQuantizeOff_Click( object sender, EventArgs e ){
			SetQuantize( 0 );
		}
		internal void menuToolQuantizeTriplet_CheckedChanged( object sender, EventArgs e ){
			m_settings.Triplet = menuToolQuantizeTriplet.Checked;
		}
		#endregion
	}
}
