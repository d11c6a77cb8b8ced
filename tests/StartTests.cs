/*
 * Checks that a freshly opened form is visible, shows its five top-level menus in order, and
 * starts with a 320-wide project.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests{
	[Fact]
	public void Form1OpensWithItsMenus(){
		using( TestForm f = TestForm.Open() ){
			Assert.True( f.Visible );
			Assert.Equal( new string[]{ "ファイル(&F)", "編集(&E)", "表示(&V)", "ツール(&T)", "ヘルプ(&H)" }, f.MainMenuStrip.Items.Cast<ToolStripItem>().Select( i => i.Text ) );
			Assert.Equal( 320, f.m_project.Width );
		}
	}
}
