/*
 * Main window logic around one Project: file commands, imports from VSQ and from a comma-separated
 * timing format, script and AVI export, edit commands and settings. Edits end in Commit, which
 * compares the project's XML with m_snapshot and, when it differs, pushes the old text on m_undo.
 * Undo and redo swap whole XML snapshots through Restore, and Reset starts a fresh history for a
 * new or opened project. UpdateAll then refreshes the title, object list, frame slider and menus
 * from the project. AVI output runs on backgroundWorker1 over a private copy of the project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LipSync{
	public partial class Form1 : Form{
		internal Project m_project = new Project();
		internal string m_file;
		internal bool m_edited;
		/// <summary>
		/// Earlier and later project states as XML text, newest on top; m_snapshot is the XML of
		/// the current state, which Commit compares against and undo and redo push.
		/// </summary>
		internal Stack<string> m_undo = new Stack<string>();
		internal Stack<string> m_redo = new Stack<string>();
		string m_snapshot;
		internal Settings m_settings = new Settings();
		internal SaveFileDialog m_save_script = new SaveFileDialog();
		internal FolderBrowserDialog m_extract_folder = new FolderBrowserDialog();
		/// <summary>
		/// Lower-case extensions of dropped files that are added as images.
		/// </summary>
		static readonly string[] m_image_ext = new string[]{ ".bmp", ".png", ".jpg", ".jpeg", ".gif" };

		public Form1(){
			InitializeComponent();
			m_save_script.Filter = "Text(*.txt)|*.txt|all files(*.*)|*.*";
			m_timer.Interval = 30;
			// Each tick places playback at the start time plus the scaled elapsed time: starting
			// at 2 s with 1.5 s elapsed at speed 2 gives 5 s.
			m_timer.Tick += delegate{ Advance( m_play_from + m_watch.Elapsed.TotalSeconds * m_speed ); };
			property1.SelectedIndexChanged += delegate{ PreviewP.Invalidate(); pictureBox1.Invalidate(); };
			property1.PropertyValueChanged += delegate{ Commit(); };
			menuVisualVsqTrack.CheckedChanged += delegate{ LayoutTimeline(); };
			menuVisualBars.CheckedChanged += delegate{ LayoutTimeline(); };
			pContainer.SplitterMoved += Panels_SplitterMoved;
			// Sets m_snapshot and clears the history, so the first edit has a state to undo to.
			Reset( new Project(), null );
		}

		protected override void Dispose( bool disposing ){
			if( disposing ){
				// m_timer is created in code rather than in components, so it is disposed here.
				m_timer.Dispose();
			}
			if( disposing && components != null ){
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region what the user is asked; every question goes through these
		protected virtual DialogResult Message( string text, MessageBoxButtons buttons ){
			return MessageBox.Show( this, text, "LipSync", buttons );
		}
		protected virtual DialogResult Ask( CommonDialog d ){
			return d.ShowDialog( this );
		}
		protected virtual DialogResult Ask( Form d ){
			return d.ShowDialog( this );
		}
		string AskFile( FileDialog d ){
			return Ask( d ) == DialogResult.OK ? d.FileName : null;
		}
		string Input( string title, string prompt, string value ){
			using( InputDialog d = new InputDialog( title, prompt, value ) ){
				// The text is trimmed; null means the dialog was not confirmed.
				return Ask( d ) == DialogResult.OK ? d.Value.Trim() : null;
			}
		}
		#endregion

		#region project state and undo
		/// <summary>Records an edit: the snapshot before it goes on the undo stack.</summary>
		internal void Commit(){
			string now = m_project.ToXml();
			// When the XML is unchanged, no undo entry is made but the view is still refreshed. A
			// new edit empties m_redo, because the states stored there followed the old history.
			if( now != m_snapshot ){
				m_undo.Push( m_snapshot );
				m_redo.Clear();
				m_snapshot = now;
				m_edited = true;
			}
			UpdateAll();
		}
		void Reset( Project p, string file ){
			// Playback stops before the project is swapped, so the timer never runs on a replaced
			// project.
			if( Playing ){
				Pause();
			}
			m_project = p;
			m_file = file;
			m_snapshot = p.ToXml();
			m_undo.Clear();
			m_redo.Clear();
			m_edited = false;
			m_time = 0;
			// -1 means no repeat range; RepeatStart and RepeatEnd then fall back to 0 and the
			// length.
			m_repeat_start = -1;
			m_repeat_end = -1;
			if( p.Music != null ){
				SoundDevice.Open( p.Music );
			}
			UpdateAll();
		}
		void Restore( string xml ){
			string music = m_project.Music;
			m_project = Project.FromXml( xml );
			// The music is reopened only when the restored state names a different, non-null file.
			if( m_project.Music != music && m_project.Music != null ){
				SoundDevice.Open( m_project.Music );
			}
			m_snapshot = xml;
			// Marked as edited even when the restored state is the one that was saved.
			m_edited = true;
			UpdateAll();
		}
		internal void UpdateAll(){
			// The title reads "song.lse* - LipSync" with unsaved edits, and just "LipSync" for a
			// project that has no file.
			Text = ( m_file == null ? "" : Path.GetFileName( m_file ) + ( m_edited ? "*" : "" ) + " - " ) + "LipSync";
			object item = property1.SelectedItem;
			object grid = property1.SelectedObject;
			List<object> list = m_project.Objects();
			property1.Editing = list;
			// The list is rebuilt from the project, and the same item is reselected by IndexOf,
			// which gives -1 when it is no longer there.
			property1.SelectedIndex = list.IndexOf( item );
			// The grid object is put back only if it is still a track of the selected item or an
			// entry of one of that item's tracks.
			if( property1.SelectedIndex >= 0 && Project.Parts( item ).Any( p => p.Key == grid || p.Key.Entries.Contains( grid as Entry ) ) ){
				property1.SelectedObject = grid;
			}
			property1.m_grid.Refresh();
			// Frame indexes run from 0 to FrameCount-1, with a floor of 0 for an empty project.
			trackBar1.Maximum = Math.Max( 0, m_project.FrameCount - 1 );
			UpdateEditMenu();
			SetTime( m_time );
			LayoutTimeline();
		}
		internal Character SelectedCharacter{
			get{
				return property1.SelectedItem as Character;
			}
		}
		void Select( object o ){
			property1.SelectedIndex = property1.Editing.IndexOf( o );
		}
		/// <summary>The image in a file; null, after a message, when the file holds none.</summary>
		internal Bitmap LoadImage( string file ){
			try{
				using( FileStream fs = File.OpenRead( file ) ){
					using( Image img = Image.FromStream( fs ) ){
						// Copied into a new Bitmap so the result no longer depends on the file
						// stream that is closed here.
						return new Bitmap( img );
					}
				}
			}catch( ArgumentException ){
				Message( file + " は画像ファイルではありません", MessageBoxButtons.OK );
				return null;
			}
		}
		#endregion

		#region File
		/// <summary>Asks about unsaved changes; false when the user cancels.</summary>
		bool ConfirmSave(){
			if( !m_edited ){
				return true;
			}
			// Yes returns the result of Save, which is false if the Save As dialog is cancelled;
			// No goes on without saving; Cancel stops.
			DialogResult r = Message( "編集内容を保存しますか?", MessageBoxButtons.YesNoCancel );
			if( r == DialogResult.Yes ){
				return Save( false );
			}
			return r == DialogResult.No;
		}
		bool Save( bool ask ){
			string file = m_file;
			// A project that was never saved has no file, so Save always asks for one in that
			// case.
			if( ask || file == null ){
				file = AskFile( saveFileDialog1 );
				if( file == null ){
					return false;
				}
			}
			// Stored as UTF-16 text.
			File.WriteAllText( file, m_project.ToXml(), Encoding.Unicode );
			m_file = file;
			m_edited = false;
			UpdateAll();
			return true;
		}
		internal void OpenLse( string file ){
			Project p;
			try{
				p = Project.FromXml( File.ReadAllText( file ) );
			}catch( Exception ){
				Message( file + " は LipSync のファイルではありません", MessageBoxButtons.OK );
				return;
			}
			Reset( p, file );
		}
		internal void xmenuFile_DropDownOpening( object sender, EventArgs e ){
			// Only one AVI output can run at a time; while it runs, only the abort item is
			// enabled.
			bool busy = backgroundWorker1.IsBusy;
			xmenuFileOutputAvi.Enabled = !busy;
			xmenuFileOutputRawAvi.Enabled = !busy;
			xmenuFileOutputAbort.Enabled = busy;
		}
		internal void xmenuFileOpen_Click( object sender, EventArgs e ){
			if( ConfirmSave() ){
				string file = AskFile( openLse );
				if( file != null ){
					OpenLse( file );
				}
			}
		}
		internal void xmenuFileClose_Click( object sender, EventArgs e ){
			if( ConfirmSave() ){
				Reset( new Project(), null );
			}
		}
		internal void xmenuFileSave_Click( object sender, EventArgs e ){
			Save( false );
		}
		internal void xmenuFileSaveAs_Click( object sender, EventArgs e ){
			Save( true );
		}
		internal void xmenuFileExit_Click( object sender, EventArgs e ){
			Close();
		}

		internal void xmenuFileOpenVsq_Click( object sender, EventArgs e ){
			string file = AskFile( openVsqDialog );
			if( file != null ){
				OpenVsq( file );
			}
		}
		internal void OpenVsq( string file ){
			// The file's tempo goes into a scratch Project first, so notes are converted with it
			// before the current project is touched. A read failure or a file with no tracks
			// changes nothing.
			Project tempo = new Project();
			List<VsqTrack> tracks;
			VsqFile vsq = null;
			try{
				vsq = new VsqFile( file );
				tempo.TicksPerQuarter = vsq.TicksPerQuarter;
				tempo.Tempos = vsq.Tempos;
				tracks = vsq.ToVsqTracks( tempo );
			}catch( Exception ){
				tracks = null;
			}
			if( tracks == null || tracks.Count == 0 ){
				Message( file + " は VSQ ファイルではありません", MessageBoxButtons.OK );
				return;
			}
			// The tracks are merged into the current project, but its tempo and beat settings are
			// replaced by the file's.
			m_project.TicksPerQuarter = tempo.TicksPerQuarter;
			m_project.Tempos = tempo.Tempos;
			m_project.BeatsPerBar = vsq.BeatsPerBar;
			m_project.BeatUnit = vsq.BeatUnit;
			m_project.VsqTracks.AddRange( tracks );
			// The length grows to cover the last note end and never shrinks: a length of 10 with
			// notes ending at 12.5 gives 12.5. DefaultIfEmpty keeps Max from throwing when no
			// track has notes.
			m_project.Length = Math.Max( m_project.Length, tracks.SelectMany( t => t.Notes ).Select( n => n.End ).DefaultIfEmpty( 0 ).Max() );
			foreach( VsqTrack t in tracks ){
				// Tracks without notes get no character.
				if( t.Notes.Count == 0 ){
					continue;
				}
				Character c = Character.CreateEmpty( t.Name, m_project.Length );
				foreach( VsqNote n in t.Notes ){
					if( n.Mouth != null ){
						// Each note with a mouth shape becomes an entry of the same span on the
						// character's track of that name.
						c[n.Mouth].Entries.Add( new Entry{ Begin = n.Begin, End = n.End } );
					}
				}
				c.Z = m_project.NextZ();
				m_project.Characters.Add( c );
			}
			// A single Commit, so the whole import is one undo step.
			Commit();
		}

		internal void xmenuFileImportRipsync_Click( object sender, EventArgs e ){
			string file = AskFile( openRseDialog );
			if( file != null ){
				ImportRsp( file );
			}
		}
		internal void ImportRsp( string file ){
			Character c = new Character();
			c.Name = Path.GetFileNameWithoutExtension( file );
			string[] lines = File.ReadAllLines( file, Encoding.UTF8 );
			// Each non-blank line is name,begin,end with invariant-culture numbers. "a,1.5,2" adds
			// an entry from 1.5 to 2 on track a, and the track is created the first time its name
			// appears.
			for( int i = 0; i < lines.Length; i++ ){
				if( lines[i].Trim() == "" ){
					continue;
				}
				string[] s = lines[i].Split( ',' );
				double begin = 0, end = 0;
				// A comma in the name, a missing field or an unreadable number stops the whole
				// import and reports the 1-based line number, before anything is added to the
				// project.
				if( s.Length != 3 || s[0].Trim() == "" ||
				    !double.TryParse( s[1], NumberStyles.Float, CultureInfo.InvariantCulture, out begin ) ||
				    !double.TryParse( s[2], NumberStyles.Float, CultureInfo.InvariantCulture, out end ) ){
					Message( file + " の " + ( i + 1 ) + " 行目を読み込めません", MessageBoxButtons.OK );
					return;
				}
				Track t = c[s[0].Trim()];
				if( t == null ){
					t = new Track( s[0].Trim() );
					c.Tracks.Add( t );
				}
				t.Entries.Add( new Entry{ Begin = begin, End = end } );
			}
			c.Z = m_project.NextZ();
			m_project.Characters.Add( c );
			Commit();
		}

		internal void xmenuFileExportHatwune_Click( object sender, EventArgs e ){
			Character c = SelectedCharacter;
			if( c == null ){
				Message( "キャラクタを選択してください", MessageBoxButtons.OK );
				return;
			}
			string file = AskFile( m_save_script );
			if( file != null ){
				// UTF-8 without a byte order mark.
				File.WriteAllText( file, BenchScript( c ), new UTF8Encoding( false ) );
			}
		}
		/// <summary>A line "seconds,shape" for each change of the mouth; n where no mouth track shows.</summary>
		static string BenchScript( Character c ){
			// Order matters: when two shapes show at once, the one earlier in this list wins.
			string[] shapes = new string[]{ "a", "i", "u", "e", "o" };
			List<Track> tracks = shapes.Select( s => c[s] ).ToList();
			// 0 is always a candidate, so the script starts at the beginning of the video. Every
			// entry's begin and end are added, since the shape can change only at those times.
			List<double> times = new List<double>{ 0 };
			foreach( Track t in tracks.Where( t => t != null ) ){
				times.AddRange( t.Entries.SelectMany( x => new double[]{ x.Begin, x.End } ) );
			}
			StringBuilder sb = new StringBuilder();
			string last = null;
			// Negative times are dropped and duplicates merged. With only track a, covering 1.0 to
			// 1.5, the times are 0, 1.0 and 1.5: 0 gives 0.000,n, 1.0 gives 1.000,a, and 1.5
			// writes a line only if the shape there is no longer a.
			foreach( double t in times.Where( x => x >= 0 ).Distinct().OrderBy( x => x ) ){
				int i = tracks.FindIndex( x => x != null && x.IsShown( t ) );
				string shape = i < 0 ? "n" : shapes[i];
				if( shape != last ){
					sb.Append( t.ToString( "0.000", CultureInfo.InvariantCulture ) + "," + shape + "\n" );
					last = shape;
				}
			}
			return sb.ToString();
		}

		internal void menuFileOutputAvi_Click( object sender, EventArgs e ){
			OutputAvi( true );
		}
		internal void menuFileOutputRawAvi_Click( object sender, EventArgs e ){
			OutputAvi( false );
		}
		void OutputAvi( bool mjpeg ){
			string file = AskFile( saveAviFile );
			// A request made while output is already running is dropped after the file dialog.
			if( file != null && !backgroundWorker1.IsBusy ){
				statusLabel.Text = "0%";
				// The worker gets a deep copy made by an XML round trip, so edits made during
				// output do not reach the frames. The arguments are the file, the mjpeg flag and
				// the project, in that order.
				backgroundWorker1.RunWorkerAsync( new object[]{ file, mjpeg, Project.FromXml( m_project.ToXml() ) } );
			}
		}
		internal void xmenuFileOutputAbort_Click( object sender, EventArgs e ){
			backgroundWorker1.CancelAsync();
		}
		internal void backgroundWorker1_DoWork( object sender, DoWorkEventArgs e ){
			object[] arg = (object[])e.Argument;
			Project p = (Project)arg[2];
			int count = p.FrameCount;
			using( AviWriter w = new AviWriter( (string)arg[0], p.Width, p.Height, p.FrameRate, (bool)arg[1] ) ){
				for( int i = 0; i < count; i++ ){
					if( backgroundWorker1.CancellationPending ){
						e.Cancel = true;
						// Returning inside the using block still disposes the writer, which
						// finishes the file with the frames written so far.
						return;
					}
					// Frame i is rendered at i / FrameRate seconds.
					using( Bitmap frame = p.Render( i / p.FrameRate ) ){
						w.AddFrame( frame );
					}
					// Percent of frames done: frame 124 of 250 reports 100 * 125 / 250 = 50.
					backgroundWorker1.ReportProgress( 100 * ( i + 1 ) / count );
				}
			}
		}
		internal void backgroundWorker1_ProgressChanged( object sender, ProgressChangedEventArgs e ){
			statusLabel.Text = e.ProgressPercentage + "%";
		}
		internal void backgroundWorker1_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e ){
			if( e.Error != null ){
				statusLabel.Text = "出力エラー: " + e.Error.Message;
			}else if( e.Cancelled ){
				statusLabel.Text = "出力を中断しました";
			}else{
				statusLabel.Text = "出力が完了しました";
			}
		}
		#endregion

		#region Edit
		void UpdateEditMenu(){
			menuEditUndo.Enabled = m_undo.Count > 0;
			menuEditRedo.Enabled = m_redo.Count > 0;
		}
		internal void menuEdit_DropDownOpening( object sender, EventArgs e ){
			UpdateEditMenu();
		}
		internal void menuEditUndo_Click( object sender, EventArgs e ){
			if( m_undo.Count > 0 ){
				// The current state goes to the other stack first so the opposite command can
				// return to it; Restore then makes the popped XML current.
				m_redo.Push( m_snapshot );
				Restore( m_undo.Pop() );
			}
		}
		internal void menuEditRedo_Click( object sender, EventArgs e ){
			if( m_redo.Count > 0 ){
				m_undo.Push( m_snapshot );
				Restore( m_redo.Pop() );
			}
		}
		internal void menuEditVideoSize_Click( object sender, EventArgs e ){
			string s = Input( "ビデオサイズ", "幅x高さ (例: 320x240)", m_project.Width + "x" + m_project.Height );
			if( s == null ){
				return;
			}
			// Accepts x, X or × as the separator, and int.TryParse allows spaces around each
			// number, so "640 x 480" gives 640 and 480.
			string[] wh = s.Split( 'x', 'X', '×' );
			int w = 0, h = 0;
			if( wh.Length != 2 || !int.TryParse( wh[0], out w ) || !int.TryParse( wh[1], out h ) || w <= 0 || h <= 0 ){
				Message( "ビデオサイズは 320x240 のように正の整数で指定してください", MessageBoxButtons.OK );
				return;
			}
			m_project.Width = w;
			m_project.Height = h;
			Commit();
		}
		/// <summary>A number from the input dialog; NaN when cancelled or refused.</summary>
		double InputNumber( string title, double value, bool positive ){
			string s = Input( title, title, value.ToString( CultureInfo.InvariantCulture ) );
			double d;
			if( s == null ){
				return double.NaN;
			}
			// Numbers use the invariant culture, so 29.97 needs a dot. When positive is set, 0 and
			// negatives are refused.
			if( !double.TryParse( s, NumberStyles.Float, CultureInfo.InvariantCulture, out d ) || ( positive && d <= 0 ) ){
				Message( positive ? "正の数を入力してください" : "数値を入力してください", MessageBoxButtons.OK );
				return double.NaN;
			}
			return d;
		}
		internal void menuEditFrameRate_Click( object sender, EventArgs e ){
			double d = InputNumber( "フレームレート", m_project.FrameRate, true );
			if( !double.IsNaN( d ) ){
				m_project.FrameRate = d;
				Commit();
			}
		}
		internal void menuEditVideoLength_Click( object sender, EventArgs e ){
			double d = InputNumber( "ビデオの長さ (秒)", m_project.Length, true );
			if( !double.IsNaN( d ) ){
				m_project.Length = d;
				Commit();
			}
		}
		internal void menuEditShiftTimeline_Click( object sender, EventArgs e ){
			// Any sign is allowed, and the prompt starts from 0.
			double d = InputNumber( "シフトする秒数", 0, false );
			if( !double.IsNaN( d ) ){
				m_project.Shift( d );
				Commit();
			}
		}
		internal void menuEditZOrder_Click( object sender, EventArgs e ){
			using( ZOrderDialog d = new ZOrderDialog( m_project.Objects() ) ){
				if( Ask( d ) == DialogResult.OK ){
					List<object> list = d.Objects;
					// Each object's position in the returned list becomes its Z, so the first
					// object, at the back, gets 0.
					for( int i = 0; i < list.Count; i++ ){
						Project.SetZ( list[i], i );
					}
					Commit();
				}
			}
		}
		internal void menuEditAddCharacter_Click( object sender, EventArgs e ){
			// Named by count: when two characters exist, the new one is キャラクタ3.
			Character c = Character.CreateEmpty( "キャラクタ" + ( m_project.Characters.Count + 1 ), m_project.Length );
			c.Z = m_project.NextZ();
			m_project.Characters.Add( c );
			Commit();
		}
		internal void menuEditBGColor_Click( object sender, EventArgs e ){
			colorDialog1.Color = m_project.Background;
			if( Ask( colorDialog1 ) == DialogResult.OK ){
				m_project.Background = colorDialog1.Color;
				Commit();
			}
		}
		internal void menuEditRealTime_Click( object sender, EventArgs e ){
			// Unchecking the item ends real-time entry; checking it starts nothing here.
			if( !menuEditRealTime.Checked ){
				EndRealTime();
			}
		}
		#endregion

		#region Tool and Help
		internal void menuToolOption_Click( object sender, EventArgs e ){
			// Menu and panel states are copied into m_settings first so the dialog shows current
			// values. The dialog edits only the copy, which replaces m_settings and is saved only
			// on OK.
			CollectSettings();
			Settings copy = m_settings.Clone();
			using( GridDialog d = new GridDialog( "オプション", copy ) ){
				if( Ask( d ) == DialogResult.OK ){
					m_settings = copy;
					ApplySettings();
					ApplySplitters();
					m_settings.Save();
				}
			}
		}
		internal void menuToolMusic_Click( object sender, EventArgs e ){
			string file = AskFile( openMusicDialog );
			if( file != null ){
				m_project.Music = file;
				SoundDevice.Open( file );
				Commit();
			}
		}
		internal void menuHelpVersionInfo_Click( object sender, EventArgs e ){
			Message( "LipSync version " + GetType().Assembly.GetName().Version, MessageBoxButtons.OK );
		}
		/// <summary>
		/// Type.GetType("Mono.Runtime") is non-null only under Mono, and that picks the runtime
		/// label.
		/// </summary>
		internal string BugReport(){
			return "LipSync version " + GetType().Assembly.GetName().Version + "\r\n" +
			       "OS: " + Environment.OSVersion + "\r\n" +
			       "Runtime: " + ( Type.GetType( "Mono.Runtime" ) != null ? "Mono " : ".NET " ) + Environment.Version + "\r\n" +
			       "Project: " + ( m_file ?? "(新規)" ) + ", " + m_project.Width + "x" + m_project.Height + ", " + m_project.FrameRate + " fps, " +
			       m_project.Length + " s, キャラクタ " + m_project.Characters.Count + ", その他のイメージ " + m_project.Others.Count +
			       ", VSQトラック " + m_project.VsqTracks.Count + "\r\n";
		}
		internal void menuHelpBugReport_Click( object sender, EventArgs e ){
			using( TextDialog d = new TextDialog( "バグレポート", BugReport() ) ){
				Ask( d );
			}
		}
		internal void menuHelpDebugEditCharacter_Click( object sender, EventArgs e ){
			Character c = SelectedCharacter;
			if( c == null ){
				Message( "キャラクタを選択してください", MessageBoxButtons.OK );
				return;
			}
			// The dialog copies the track list, but the tracks in it are the character's own
			// objects. On キャンセル the project is rebuilt from m_snapshot to drop anything changed on
			// them; on OK the new list replaces the character's.
			using( CharacterDialog d = new CharacterDialog( c, () => AskFile( dialogImage ), LoadImage ) ){
				if( Ask( d ) == DialogResult.OK ){
					c.Tracks = d.m_tracks;
					Commit();
				}else{
					m_project = Project.FromXml( m_snapshot );
					UpdateAll();
				}
			}
		}
		internal void menuHelpDebugInverseImages_Click( object sender, EventArgs e ){
			foreach( Track t in m_project.Others.Where( x => x.Image != null ) ){
				// Each image is mirrored left to right on a clone, which then replaces the track's
				// image.
				Bitmap b = (Bitmap)t.Image.Clone();
				b.RotateFlip( RotateFlipType.RotateNoneFlipX );
				t.Image = b;
			}
			Commit();
		}
		internal void menuHelpDebugExtract_Click( object sender, EventArgs e ){
			Character c = SelectedCharacter;
			if( c == null ){
				Message( "キャラクタを選択してください", MessageBoxButtons.OK );
				return;
			}
			if( Ask( m_extract_folder ) == DialogResult.OK ){
				foreach( Track t in c.Tracks.Where( x => x.Image != null ) ){
					// Each track that has an image is saved as a PNG, named after the track, in
					// the chosen folder.
					t.Image.Save( Path.Combine( m_extract_folder.SelectedPath, t.Name + ".png" ), ImageFormat.Png );
				}
			}
		}
		#endregion

		#region Form
		internal void Form1_Load( object sender, EventArgs e ){
			m_settings = Settings.Load();
			ApplySettings();
		}
		/// <summary>
		/// Splitters are set once the window is shown, after Load has already applied the saved
		/// bounds.
		/// </summary>
		internal void Form1_Shown( object sender, EventArgs e ){
			ApplySplitters();
		}
		void ApplySettings(){
			Bounds = m_settings.Bounds;
			menuVisualSync.Checked = m_settings.SyncWithTimeline;
			menuVisualTransform.Checked = m_settings.Transform;
			menuVisualVsqTrack.Checked = m_settings.VsqTrackPinned;
			menuVisualBars.Checked = m_settings.Bars;
			menuToolQuantizeTriplet.Checked = m_settings.Triplet;
			SetQuantize( m_settings.Quantize );
			// A zero or negative zoom falls back to DefaultZoom.
			if( m_settings.Zoom <= 0 ){
				m_settings.Zoom = DefaultZoom;
			}
			// The saved volume is clamped to the slider's range, and the mute handler then sends
			// the volume and mute state to SoundDevice.
			trackVolume.Value = Math.Max( 0, Math.Min( trackVolume.Maximum, m_settings.Volume ) );
			checkMute_CheckedChanged( null, null );
			LayoutTimeline();
		}
		void ApplySplitters(){
			try{
				// The container distance is read before Panels is set, because
				// Panels_SplitterMoved, if raised, copies the live pContainer distance over the
				// saved one. A saved distance that the current size cannot take throws, and that
				// step is skipped.
				int container = m_settings.ContainerSplitterDistance;
				Panels.SplitterDistance = m_settings.PanelsSplitterDistance;
				pContainer.SplitterDistance = container;
			}catch( Exception ){
			}
			SetPanelHidden( menuVisualPreview, Panels, m_settings.PreviewHidden );
			SetPanelHidden( menuVisualObjectList, pContainer, m_settings.ObjectListHidden );
		}
		void CollectSettings(){
			m_settings.SyncWithTimeline = menuVisualSync.Checked;
			m_settings.Transform = menuVisualTransform.Checked;
			m_settings.VsqTrackPinned = menuVisualVsqTrack.Checked;
			m_settings.Bars = menuVisualBars.Checked;
			m_settings.PreviewHidden = Panels.Panel1Collapsed;
			m_settings.ObjectListHidden = pContainer.Panel1Collapsed;
		}
		internal void Form1_LocationChanged( object sender, EventArgs e ){
			// Bounds are stored only in the normal state, so a maximized or minimized window does
			// not overwrite the restored size.
			if( WindowState == FormWindowState.Normal ){
				m_settings.Bounds = Bounds;
			}
		}
		internal void Form1_SizeChanged( object sender, EventArgs e ){
			Form1_LocationChanged( sender, e );
			LayoutTimeline();
		}
		internal void Form1_Resize( object sender, EventArgs e ){
			LayoutTimeline();
		}
		internal void Panels_SplitterMoved( object sender, SplitterEventArgs e ){
			m_settings.PanelsSplitterDistance = Panels.SplitterDistance;
			m_settings.ContainerSplitterDistance = pContainer.SplitterDistance;
			LayoutTimeline();
		}
		internal void Form1_Paint( object sender, PaintEventArgs e ){
			e.Graphics.DrawRectangle( SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1 );
		}
		internal void Form1_Activated( object sender, EventArgs e ){
			UpdatePreview();
		}
		internal void Form1_Deactivate( object sender, EventArgs e ){
			// Losing focus ends any drag; calling MouseUp with null args commits an object that is
			// being moved.
			preview_image.Visible = false;
			EndDrag();
			PreviewP_MouseUp( sender, null );
		}
		internal void Form1_DragEnter( object sender, DragEventArgs e ){
			e.Effect = e.Data.GetDataPresent( DataFormats.FileDrop ) ? DragDropEffects.Copy : DragDropEffects.None;
		}
		internal void Form1_DragDrop( object sender, DragEventArgs e ){
			string[] files = e.Data.GetData( DataFormats.FileDrop ) as string[];
			foreach( string file in files ?? new string[0] ){
				// Each dropped file is handled by its lower-cased extension, and other extensions
				// are ignored. A project file replaces the current one only after ConfirmSave.
				string ext = Path.GetExtension( file ).ToLower();
				if( ext == ".lse" ){
					if( ConfirmSave() ){
						OpenLse( file );
					}
				}else if( ext == ".vsq" ){
					OpenVsq( file );
				}else if( ext == ".rsp" ){
					ImportRsp( file );
				}else if( m_image_ext.Contains( ext ) ){
					AddOther( file );
				}
			}
		}
		internal void Form1_FormClosing( object sender, FormClosingEventArgs e ){
			if( backgroundWorker1.IsBusy ){
				// Closing during output needs a Yes. The worker is then cancelled and messages
				// keep being pumped until it stops, so the AVI is finished before the window
				// closes.
				if( Message( "出力中です。中断しますか?", MessageBoxButtons.YesNo ) != DialogResult.Yes ){
					e.Cancel = true;
					return;
				}
				backgroundWorker1.CancelAsync();
				while( backgroundWorker1.IsBusy ){
					Application.DoEvents();
				}
			}
			if( !ConfirmSave() ){
				e.Cancel = true;
				return;
			}
			if( Playing ){
				Pause();
			}
			CollectSettings();
			// A failure to save settings does not stop the window from closing.
			try{
				m_settings.Save();
			}catch( Exception ){
			}
		}
		#endregion
	}
}
