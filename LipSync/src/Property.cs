/*
 * Shows a list of objects above a property grid that edits whichever list item is chosen. A
 * selection change in the list, or an edit in the grid, is raised again as this control's own
 * event, with this control as sender. Setting Editing refills the list and tries to keep the same
 * index selected, so a caller can refresh the list after an edit without losing its place.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace LipSync{
	/// <summary>A list of objects above a PropertyGrid that edits the chosen one.</summary>
	public class Property : UserControl{
		IList m_editing;
		internal ListBox m_list = new ListBox();
		internal PropertyGrid m_grid = new PropertyGrid();
		public event EventHandler SelectedIndexChanged;
		public event PropertyValueChangedEventHandler PropertyValueChanged;

		public Property(){
			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			m_list.Dock = DockStyle.Fill;
			m_list.IntegralHeight = false;
			m_grid.Dock = DockStyle.Fill;
			m_grid.ToolbarVisible = false;
			split.Panel1.Controls.Add( m_list );
			split.Panel2.Controls.Add( m_grid );
			Controls.Add( split );
			// The grid is switched to the new item before outside handlers run, so they already
			// see it in SelectedObject.
			m_list.SelectedIndexChanged += delegate( object s, EventArgs e ){
				m_grid.SelectedObject = m_list.SelectedItem;
				if( SelectedIndexChanged != null ){
					SelectedIndexChanged( this, e );
				}
			};
			m_grid.PropertyValueChanged += delegate( object s, PropertyValueChangedEventArgs e ){
				if( PropertyValueChanged != null ){
					PropertyValueChanged( this, e );
				}
			};
		}

		/// <summary>The objects listed.</summary>
		public IList Editing{
			get{
				return m_editing;
			}
			set{
				m_editing = value;
				// The index is read before Items.Clear resets the selection, and it is restored
				// only if it still fits the new list. A shorter list therefore leaves nothing
				// selected, and an index of -1 stays -1.
				int index = m_list.SelectedIndex;
				m_list.BeginUpdate();
				m_list.Items.Clear();
				if( value != null ){
					foreach( object o in value ){
						m_list.Items.Add( o );
					}
				}
				m_list.EndUpdate();
				if( value != null && index < value.Count ){
					m_list.SelectedIndex = index;
				}
				// Keeps the grid in step even when nothing was re-selected, so it shows null
				// rather than an object that is no longer listed.
				m_grid.SelectedObject = m_list.SelectedItem;
			}
		}

		public int SelectedIndex{
			get{
				return m_list.SelectedIndex;
			}
			set{
				m_list.SelectedIndex = value;
				m_grid.SelectedObject = m_list.SelectedItem;
			}
		}

		/// <summary>The chosen item of the list, or null.</summary>
		public object SelectedItem{
			get{
				return m_list.SelectedItem;
			}
		}

		/// <summary>What the grid edits.</summary>
		public object SelectedObject{
			get{
				return m_grid.SelectedObject;
			}
			// Sets only the grid, so it can edit an object other than the list's selection, such
			// as one entry of the chosen track; the list selection is left as it was.
			set{
				m_grid.SelectedObject = value;
			}
		}
	}
}
