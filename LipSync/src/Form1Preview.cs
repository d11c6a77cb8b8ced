/*
 * Playback, the play controls and the preview picture. The playhead m_time is set through SetTime,
 * which clamps it to the video length and redraws the labels, frame slider and preview. While
 * playing, each timer tick calls Advance with m_play_from plus stopwatch time times m_speed.
 * Rebase must run after any jump or speed change so that this count starts again from the new
 * time. The preview maps mouse points into video coordinates with PreviewScale, picks the topmost
 * object shown there, moves it while dragging and commits once on release.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace LipSync{
	partial class Form1{
		internal double m_time;
		Timer m_timer = new Timer();
		Stopwatch m_watch = new Stopwatch();
		double m_play_from;
		internal double m_speed = 1;
		internal bool m_repeat;
		/// <summary>
		/// -1 marks an unset bound of the repeat range.
		/// </summary>
		internal double m_repeat_start = -1;
		internal double m_repeat_end = -1;
		object m_move;
		PointF m_move_from;
		Point m_move_start;

		internal bool Playing{
			get{
				return m_timer.Enabled;
			}
		}
		internal double RepeatStart{
			get{
				// An unset start counts as 0.
				return m_repeat_start >= 0 ? m_repeat_start : 0;
			}
		}
		internal double RepeatEnd{
			get{
				// Falls back to the length when the end is unset or not after the start: a start
				// of 5 with an end of 3 gives the length.
				return m_repeat_end > RepeatStart ? m_repeat_end : m_project.Length;
			}
		}

		#region playback
		internal void Play( bool repeat ){
			// Works as a toggle: a call while playing pauses.
			if( Playing ){
				Pause();
				return;
			}
			m_repeat = repeat;
			// Repeat play jumps to the range start from anywhere outside [start, end); plain play
			// started at the end restarts from 0.
			if( repeat && ( m_time < RepeatStart || m_time >= RepeatEnd ) ){
				SetTime( RepeatStart );
			}else if( !repeat && m_time >= m_project.Length ){
				SetTime( 0 );
			}
			play_pause.Text = "一時停止";
			// The timer starts before Rebase, so Playing is already true and the music starts too.
			m_timer.Start();
			Rebase();
		}
		internal void Pause(){
			m_timer.Stop();
			play_pause.Text = "再生";
			if( m_project.Music != null ){
				SoundDevice.Stop();
			}
			EndRealTime();
		}
		/// <summary>Playback goes on from the current time at the current speed.</summary>
		void Rebase(){
			m_play_from = m_time;
			m_watch.Restart();
			if( Playing && m_project.Music != null ){
				SoundDevice.Play( m_time, m_speed );
			}
		}
		/// <summary>One step of playback to time t: stops at the length, or wraps inside the repeat range.</summary>
		internal void Advance( double t ){
			// Reaching the end of the range wraps to its start and restarts the clock there.
			if( m_repeat && t >= RepeatEnd ){
				EndRealTime();
				SetTime( RepeatStart );
				Rebase();
				return;
			}
			// Plain play stops exactly at the length.
			if( !m_repeat && t >= m_project.Length ){
				SetTime( m_project.Length );
				Pause();
				return;
			}
			SetTime( t );
			if( m_realtime_entry != null ){
				// An entry being recorded in real time is stretched to the current time.
				m_realtime_entry.End = t;
			}
			int x = TimeToX( t );
			if( menuVisualSync.Checked && ( x < 0 || x > pictureBox1.Width ) && hScrollBar1.Enabled ){
				// With sync on, when the playhead leaves the view, the view jumps so the playhead
				// sits a quarter of the width from the left. At 10 s, zoom 100 and width 800 this
				// gives 1000 - 200 = 800, clamped to 0 through Maximum - LargeChange + 1, the
				// highest value the user can scroll to.
				hScrollBar1.Value = Math.Max( 0, Math.Min( hScrollBar1.Maximum - hScrollBar1.LargeChange + 1, (int)( t * m_settings.Zoom ) - pictureBox1.Width / 4 ) );
			}
		}
		internal void SetTime( double t ){
			m_time = Math.Max( 0, Math.Min( m_project.Length, t ) );
			lblTime.Text = m_time.ToString( "0.0" ) + "s";
			statusTime.Text = m_time.ToString( "0.00" ) + " sec";
			// The frame index is floored after adding 1e-9, so that 0.29 s at 100 fps, whose
			// product is 28.999999999999996, lands on frame 29.
			trackBar1.Value = Math.Max( 0, Math.Min( trackBar1.Maximum, (int)( m_time * m_project.FrameRate + 1e-9 ) ) );
			UpdatePreview();
			pictureBox1.Invalidate();
		}
		/// <summary>The user moves the time; playback goes on from there.</summary>
		internal void Seek( double t ){
			SetTime( t );
			Rebase();
		}
		void UpdatePreview(){
			// The old image is disposed only after the new one is in place.
			Image old = PreviewP.Image;
			PreviewP.Image = m_project.Render( m_time );
			if( old != null ){
				old.Dispose();
			}
		}
		internal void play_pause_Click( object sender, EventArgs e ){
			Play( false );
		}
		internal void stop_Click( object sender, EventArgs e ){
			if( Playing ){
				Pause();
			}
			SetTime( 0 );
		}
		internal void menuVisualPlayPause_Click( object sender, EventArgs e ){
			Play( false );
		}
		internal void menuVisualRepeatPlayPause_Click( object sender, EventArgs e ){
			Play( true );
		}
		internal void menuVisualTop_Click( object sender, EventArgs e ){
			Seek( 0 );
		}
		internal void menuVisualEnd_Click( object sender, EventArgs e ){
			Seek( m_project.Length );
		}
		internal void menuVisualRepeatTop_Click( object sender, EventArgs e ){
			Seek( RepeatStart );
		}
		internal void menuVisualRepeatEnd_Click( object sender, EventArgs e ){
			Seek( RepeatEnd );
		}
		internal void trackBar1_Scroll( object sender, EventArgs e ){
			// The slider holds frame numbers: frame 45 at 30 fps seeks to 1.5 s.
			Seek( trackBar1.Value / m_project.FrameRate );
		}
		internal void menuToolMoveTo_Click( object sender, EventArgs e ){
			int last = Math.Max( 0, m_project.FrameCount - 1 );
			string s = Input( "指定フレームに移動", "フレーム番号 (0 - " + last + ")", ( (int)( m_time * m_project.FrameRate + 1e-9 ) ).ToString() );
			int frame;
			if( s == null ){
				return;
			}
			if( !int.TryParse( s, out frame ) || frame < 0 || frame > last ){
				Message( "0 から " + last + " までのフレーム番号を入力してください", MessageBoxButtons.OK );
				return;
			}
			Seek( frame / m_project.FrameRate );
		}
		internal void trackSpeed_Scroll( object sender, EventArgs e ){
			// The label follows the slider while dragging, so a value of 1500 shows x1.5. The
			// speed itself changes only on mouse up.
			lblSpeed.Text = "x" + ( trackSpeed.Value / 1000.0 ).ToString( "0.0#" );
		}
		internal void trackSpeed_MouseUp( object sender, MouseEventArgs e ){
			m_speed = trackSpeed.Value / 1000.0;
			// Seeking to the same time rebases the clock and the music at the new speed.
			Seek( m_time );
		}
		internal void btnSpeed_Click( object sender, EventArgs e ){
			trackSpeed.Value = 1000;
			trackSpeed_Scroll( sender, e );
			// Passes null args, which trackSpeed_MouseUp does not use.
			trackSpeed_MouseUp( sender, null );
		}
		internal void trackVolume_Scroll( object sender, EventArgs e ){
			m_settings.Volume = trackVolume.Value;
			SoundDevice.Volume( trackVolume.Value, checkMute.Checked );
		}
		internal void checkMute_CheckedChanged( object sender, EventArgs e ){
			SoundDevice.Volume( trackVolume.Value, checkMute.Checked );
		}
		#endregion

		#region panels
		static void SetPanelHidden( ToolStripMenuItem item, SplitContainer split, bool hidden ){
			split.Panel1Collapsed = hidden;
			// The menu text is switched to offer the opposite action: hiding turns を非表示 into を表示.
			item.Text = item.Text.Replace( hidden ? "を非表示" : "を表示", hidden ? "を表示" : "を非表示" );
		}
		internal void menuVisualPreview_Click( object sender, EventArgs e ){
			SetPanelHidden( menuVisualPreview, Panels, !Panels.Panel1Collapsed );
			LayoutTimeline();
		}
		internal void menuVisualObjectList_Click( object sender, EventArgs e ){
			SetPanelHidden( menuVisualObjectList, pContainer, !pContainer.Panel1Collapsed );
			LayoutTimeline();
		}
		#endregion

		#region the preview picture
		internal void menuHundred_Click( object sender, EventArgs e ){
			PreviewP.SizeMode = PictureBoxSizeMode.CenterImage;
			menuHundred.Checked = true;
			menuFit.Checked = false;
		}
		internal void menuFit_Click( object sender, EventArgs e ){
			PreviewP.SizeMode = PictureBoxSizeMode.Zoom;
			menuHundred.Checked = false;
			menuFit.Checked = true;
		}
		/// <summary>How the video is drawn in the preview: video point v shows at offset + v * scale.</summary>
		void PreviewScale( out float scale, out PointF offset ){
			Size c = PreviewP.ClientSize;
			scale = 1;
			if( PreviewP.SizeMode == PictureBoxSizeMode.Zoom ){
				// In zoom mode the video fits the box and keeps its aspect: a 400x300 box with
				// 320x240 video gives scale 1.25 and offset 0. In centre mode the scale is 1 and
				// the offset centres the picture, going negative when the picture is larger than
				// the box.
				scale = Math.Min( c.Width / (float)m_project.Width, c.Height / (float)m_project.Height );
			}
			offset = new PointF( ( c.Width - m_project.Width * scale ) / 2, ( c.Height - m_project.Height * scale ) / 2 );
		}
		internal PointF PreviewToVideo( Point p ){
			float scale;
			PointF o;
			PreviewScale( out scale, out o );
			// The inverse of PreviewScale's mapping.
			return new PointF( ( p.X - o.X ) / scale, ( p.Y - o.Y ) / scale );
		}
		/// <summary>The topmost object whose images shown at the current time cover the video point.</summary>
		object ObjectAt( PointF v ){
			// LastOrDefault takes the last match in the back-to-front list. An image counts only
			// if its track shows at m_time and its rectangle, placed at the part's position, holds
			// the rounded point.
			return m_project.Objects().LastOrDefault( o => Project.Parts( o ).Any( p => p.Key.Image != null && p.Key.IsShown( m_time ) && new Rectangle( p.Value, p.Key.Image.Size ).Contains( Point.Round( v ) ) ) );
		}
		internal void PreviewP_Paint( object sender, PaintEventArgs e ){
			object o = property1.SelectedItem;
			// The dashed red frame around the selected object is drawn only in transform mode.
			if( !menuVisualTransform.Checked || o == null ){
				return;
			}
			Rectangle r = Project.Bounds( o );
			float scale;
			PointF off;
			PreviewScale( out scale, out off );
			using( Pen p = new Pen( Color.Red ) ){
				p.DashStyle = DashStyle.Dash;
				e.Graphics.DrawRectangle( p, off.X + r.X * scale, off.Y + r.Y * scale, r.Width * scale, r.Height * scale );
			}
		}
		internal void PreviewP_MouseDown( object sender, MouseEventArgs e ){
			if( !menuVisualTransform.Checked || e.Button != MouseButtons.Left ){
				return;
			}
			m_move_from = PreviewToVideo( e.Location );
			m_move = ObjectAt( m_move_from );
			if( m_move != null ){
				Select( m_move );
				Character c = m_move as Character;
				// The object's starting position is kept so each move is computed from the press
				// point rather than step by step. Objects here are either characters or tracks.
				m_move_start = c != null ? new Point( c.X, c.Y ) : new Point( ((Track)m_move).X, ((Track)m_move).Y );
			}
		}
		internal void PreviewP_MouseMove( object sender, MouseEventArgs e ){
			PointF v = PreviewToVideo( e.Location );
			if( m_move == null ){
				// With nothing being dragged, the status bar shows the video coordinate under the
				// mouse, floored.
				statusLabel.Text = "(" + (int)Math.Floor( v.X ) + ", " + (int)Math.Floor( v.Y ) + ")";
				return;
			}
			// The offset from the press point is in video pixels and rounded, so a drag of 10.6
			// pixels moves the object by 11.
			int x = m_move_start.X + (int)Math.Round( v.X - m_move_from.X );
			int y = m_move_start.Y + (int)Math.Round( v.Y - m_move_from.Y );
			Character c = m_move as Character;
			if( c != null ){
				c.X = x;
				c.Y = y;
			}else{
				((Track)m_move).X = x;
				((Track)m_move).Y = y;
			}
			UpdatePreview();
		}
		internal void PreviewP_MouseUp( object sender, MouseEventArgs e ){
			if( m_move != null ){
				m_move = null;
				// A drag is committed once on release, so it becomes a single undo step.
				Commit();
			}
		}
		internal void PreviewP_MouseDoubleClick( object sender, MouseEventArgs e ){
			object o = ObjectAt( PreviewToVideo( e.Location ) );
			if( o != null ){
				// A double-click selects without moving anything, even with transform mode off.
				Select( o );
			}
		}
		internal void menuVisualTransform_CheckedChanged( object sender, EventArgs e ){
			PreviewP.Invalidate();
		}
		#endregion
	}
}
