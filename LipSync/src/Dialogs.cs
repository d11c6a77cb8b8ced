/*
 * Small modal dialogs built on one base that places a body panel over a strip of buttons, where OK
 * and キャンセル close the dialog with their DialogResult. Subclasses fill m_body and may add their own
 * buttons with AddButton. The caller shows the dialog and reads its result properties when it
 * returns OK. GridDialog's PropertyGrid writes to the object it is given as the user edits, so
 * callers hand it a copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LipSync{
	/// <summary>A dialog with OK and キャンセル under its body.</summary>
	public class OkCancelDialog : Form{
		protected Panel m_body = new Panel();
		protected FlowLayoutPanel m_buttons = new FlowLayoutPanel();
		public OkCancelDialog( string title, int width, int height ){
			Text = title;
			ClientSize = new Size( width, height );
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			m_body.Dock = DockStyle.Fill;
			m_body.Padding = new Padding( 6 );
			m_buttons.Dock = DockStyle.Bottom;
			m_buttons.Height = 34;
			// Right to left: キャンセル, added first, sits at the right edge, OK to its left, and
			// buttons from AddButton further left.
			m_buttons.FlowDirection = FlowDirection.RightToLeft;
			Button cancel = new Button();
			cancel.Text = "キャンセル";
			cancel.DialogResult = DialogResult.Cancel;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			m_buttons.Controls.Add( cancel );
			m_buttons.Controls.Add( ok );
			Controls.Add( m_body );
			Controls.Add( m_buttons );
			// Enter presses OK and Esc presses キャンセル.
			AcceptButton = ok;
			CancelButton = cancel;
		}
		/// <summary>
		/// Buttons added here have no DialogResult, so clicking them runs the handler without
		/// closing the dialog.
		/// </summary>
		protected Button AddButton( string text, EventHandler click ){
			Button b = new Button();
			b.Text = text;
			b.Click += click;
			m_buttons.Controls.Add( b );
			return b;
		}
	}

	/// <summary>One line of text to enter.</summary>
	public class InputDialog : OkCancelDialog{
		TextBox m_text = new TextBox();
		public InputDialog( string title, string prompt, string value ) : base( title, 280, 84 ){
			Label l = new Label();
			l.Text = prompt;
			l.Dock = DockStyle.Top;
			m_text.Dock = DockStyle.Top;
			m_text.Text = value;
			m_body.Controls.Add( m_text );
			// Added after the text box so that, with both docked to the top, the label ends up
			// above it.
			m_body.Controls.Add( l );
		}
		public string Value{
			get{
				return m_text.Text;
			}
			set{
				m_text.Text = value;
			}
		}
	}

	/// <summary>The objects from back to front, moved with 上へ and 下へ.</summary>
	public class ZOrderDialog : OkCancelDialog{
		internal ListBox m_list = new ListBox();
		public ZOrderDialog( List<object> objects ) : base( "描画順序", 340, 240 ){
			m_list.Dock = DockStyle.Fill;
			m_list.IntegralHeight = false;
			m_list.Items.AddRange( objects.ToArray() );
			m_body.Controls.Add( m_list );
			// 下へ moves an item one place toward the end of the list, 上へ toward the start.
			AddButton( "下へ", delegate{ MoveItem( 1 ); } );
			AddButton( "上へ", delegate{ MoveItem( -1 ); } );
		}
		/// <summary>
		/// Moves the selected item by delta and keeps it selected. Nothing happens with no
		/// selection or a target outside the list: moving the last of 3 items by +1 gives j = 3 and
		/// returns.
		/// </summary>
		internal void MoveItem( int delta ){
			int i = m_list.SelectedIndex;
			int j = i + delta;
			if( i < 0 || j < 0 || j >= m_list.Items.Count ){
				return;
			}
			object o = m_list.Items[i];
			m_list.Items.RemoveAt( i );
			m_list.Items.Insert( j, o );
			m_list.SelectedIndex = j;
		}
		/// <summary>The objects in the order the user left them, back first.</summary>
		public List<object> Objects{
			get{
				List<object> list = new List<object>();
				foreach( object o in m_list.Items ){
					list.Add( o );
				}
				return list;
			}
		}
	}

	/// <summary>A PropertyGrid over one object.</summary>
	public class GridDialog : OkCancelDialog{
		internal PropertyGrid m_grid = new PropertyGrid();
		public GridDialog( string title, object edit ) : base( title, 360, 420 ){
			m_grid.Dock = DockStyle.Fill;
			// The grid writes straight into this object, so pressing キャンセル does not undo edits;
			// Form1 passes in a clone.
			m_grid.SelectedObject = edit;
			m_body.Controls.Add( m_grid );
		}
	}

	/// <summary>A text to read and copy.</summary>
	public class TextDialog : OkCancelDialog{
		internal TextBox m_text = new TextBox();
		public TextDialog( string title, string text ) : base( title, 420, 300 ){
			m_text.Multiline = true;
			m_text.ReadOnly = true;
			m_text.ScrollBars = ScrollBars.Both;
			m_text.Dock = DockStyle.Fill;
			m_text.Text = text;
			m_body.Controls.Add( m_text );
			AddButton( "コピー", delegate{ Clipboard.SetText( m_text.Text ); } );
		}
	}

	/// <summary>The tracks of a character: 追加 takes an image, 削除 removes the chosen track.</summary>
	public class CharacterDialog : OkCancelDialog{
		internal Property m_property = new Property();
		/// <summary>
		/// A copy of the character's list, so adding and removing here leave the character alone
		/// until the caller assigns it back; the Track objects in it are still the character's own.
		/// </summary>
		internal List<Track> m_tracks;
		Func<string> m_image_file;
		Func<string, Bitmap> m_load_image;
		public CharacterDialog( Character c, Func<string> image_file, Func<string, Bitmap> load_image ) : base( "キャラクタを編集: " + c.Name, 360, 420 ){
			m_tracks = new List<Track>( c.Tracks );
			m_image_file = image_file;
			m_load_image = load_image;
			m_property.Dock = DockStyle.Fill;
			m_property.Editing = m_tracks;
			m_body.Controls.Add( m_property );
			AddButton( "削除", delegate{ Delete(); } );
			AddButton( "追加", delegate{ Add(); } );
		}
		/// <summary>
		/// Removes the track chosen in m_property and hands the shortened list back to it.
		/// </summary>
		internal void Delete(){
			int i = m_property.SelectedIndex;
			if( i >= 0 ){
				m_tracks.RemoveAt( i );
				m_property.Editing = m_tracks;
			}
		}
		/// <summary>
		/// Asks for a file, then loads an image from it; if either step gives null, the list is
		/// left unchanged. A new track is named after the file without its extension, so a.png
		/// gives a, and it becomes the selection.
		/// </summary>
		internal void Add(){
			string file = m_image_file();
			Bitmap b = file == null ? null : m_load_image( file );
			if( b != null ){
				Track t = new Track( System.IO.Path.GetFileNameWithoutExtension( file ) );
				t.Image = b;
				m_tracks.Add( t );
				m_property.Editing = m_tracks;
				m_property.SelectedIndex = m_tracks.Count - 1;
			}
		}
	}
}
