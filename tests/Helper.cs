/*
 * Subclasses Form1 so tests can drive it with no user. Message records each text and returns
 * MessageAnswer, both Ask overloads return OnDialog's result, and Answer makes OnDialog fill in a
 * file, input or folder dialog. Open points Settings at a test folder, optionally deletes the old
 * settings, then shows the form and pumps messages. Tests run one at a time, since they share this
 * static path and folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LipSync;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>Form1 as the program opens it, with its message boxes and dialogs answered by the test.</summary>
class TestForm : Form1{
	public List<string> Messages = new List<string>();
	/// <summary>
	/// With the default No, every question is declined.
	/// </summary>
	public DialogResult MessageAnswer = DialogResult.No;
	public Func<object, DialogResult> OnDialog = d => DialogResult.OK;
	protected override DialogResult Message( string text, MessageBoxButtons buttons ){
		Messages.Add( text );
		return MessageAnswer;
	}
	protected override DialogResult Ask( CommonDialog d ){
		return OnDialog( d );
	}
	protected override DialogResult Ask( Form d ){
		return OnDialog( d );
	}
	public bool Key( Keys keys ){
		// Sends a key-down message (0x100) carrying the key code with modifiers stripped, while
		// ProcessCmdKey gets the full keys, so shortcuts run as if typed.
		System.Windows.Forms.Message m = System.Windows.Forms.Message.Create( Handle, 0x100, (IntPtr)( keys & Keys.KeyCode ), IntPtr.Zero );
		return ProcessCmdKey( ref m, keys );
	}
	/// <summary>The next file dialog answers this path; the next input dialog this text.</summary>
	public void Answer( string value ){
		// Every later dialog gets this answer until OnDialog is replaced; dialogs of other types
		// just return OK.
		OnDialog = d => {
			if( d is FileDialog ){
				((FileDialog)d).FileName = value;
			}else if( d is InputDialog ){
				((InputDialog)d).Value = value;
			}else if( d is FolderBrowserDialog ){
				((FolderBrowserDialog)d).SelectedPath = value;
			}
			return DialogResult.OK;
		};
	}

	public static string Dir = Path.Combine( Path.GetTempPath(), "lipsync-tests" );
	public static TestForm Open( bool fresh = true ){
		Directory.CreateDirectory( Dir );
		// Set before the form is created, so the form uses this file and not the user's own.
		Settings.FilePath = Path.Combine( Dir, "settings.config" );
		if( fresh ){
			// A fresh run starts from default settings; File.Delete does nothing if the file is
			// absent.
			File.Delete( Settings.FilePath );
		}
		TestForm f = new TestForm();
		f.Show();
		// Handles the messages queued by Show, so the form is laid out before the test uses it.
		Application.DoEvents();
		return f;
	}
	public static string Temp( string name ){
		Directory.CreateDirectory( Dir );
		return Path.Combine( Dir, name );
	}
}
