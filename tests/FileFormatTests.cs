/*
 * Tests the file formats. WriteVsq builds a two-track MIDI file from small byte helpers, which the
 * VSQ open command must turn into a VSQ track, a lip-sync character and an exported timing script.
 * The other tests cover the mouth shape read from phonetic symbols, clock-to-second conversion
 * across a tempo change, and importing a comma-separated timing file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LipSync;
using Xunit;

public class FileFormatTests{
	/// <summary>
	/// Always writes the delta as two VLQ bytes, the first with its continuation bit set, so deltas
	/// up to 16383 fit; for example 1920 becomes 0x8F 0x00, and 0 becomes 0x80 0x00.
	/// </summary>
	static void Event( List<byte> t, int delta, params byte[] e ){
		t.Add( (byte)( 0x80 | ( delta >> 7 ) ) );
		t.Add( (byte)( delta & 0x7f ) );
		t.AddRange( e );
	}
	/// <summary>
	/// The length is one byte, which reads as a one-byte VLQ only for data under 128 bytes; the
	/// largest DM event here is 8 + 100 = 108 bytes.
	/// </summary>
	static byte[] Meta( byte type, byte[] data ){
		return new byte[]{ 0xff, type, (byte)data.Length }.Concat( data ).ToArray();
	}
	/// <summary>
	/// Only the low 16 bits of the length are written, in the last two of the four big-endian
	/// bytes.
	/// </summary>
	static void Chunk( List<byte> file, string id, List<byte> data ){
		file.AddRange( Encoding.ASCII.GetBytes( id ) );
		file.AddRange( new byte[]{ 0, 0, (byte)( data.Count >> 8 ), (byte)data.Count } );
		file.AddRange( data );
	}
	/// <summary>A VSQ of three notes, 120 BPM then 240 BPM from clock 1920; its text split inside a Shift_JIS character.</summary>
	static string WriteVsq(){
		List<byte> t0 = new List<byte>(), t1 = new List<byte>(), file = new List<byte>();
		Event( t0, 0, 0xff, 0x58, 4, 4, 2, 24, 8 );
		// 0x07A120 is 500000 microseconds per quarter, 120 BPM.
		Event( t0, 0, 0xff, 0x51, 3, 0x07, 0xa1, 0x20 );
		// A SysEx event, so the reader's SysEx skipping is exercised.
		Event( t0, 0, 0xf0, 1, 0xf7 );
		// 0x03D090 is 250000, 240 BPM from clock 1920.
		Event( t0, 1920, 0xff, 0x51, 3, 0x03, 0xd0, 0x90 );
		Event( t0, 0, 0xff, 0x2f, 0 );
		// Note 3 starts at clock 2400 and lasts 19200 clocks, 40 quarters at 0.25 s, so it ends at
		// 2.25 + 10 = 12.25 s. The EOS entry has no section and is skipped.
		byte[] text = Encoding.GetEncoding( 932 ).GetBytes( "[Common]\nName=ミク\n[EventList]\n0=ID#0000\n1920=ID#0001\n2400=ID#0002\n9999=EOS\n" +
			"[ID#0000]\nType=Anote\nLength=960\nLyricHandle=h#0000\n[ID#0001]\nType=Anote\nLength=480\nLyricHandle=h#0001\n" +
			"[ID#0002]\nType=Anote\nLength=19200\nLyricHandle=h#0002\n" +
			"[h#0000]\nL0=\"あ\",\"a\",0.000000,64,0,0\n[h#0001]\nL0=\"ん\",\"N\\\",0.000000,64,0,0\n[h#0002]\nL0=\"ま\",\"m a\",0.000000,64,0,0\n" );
		Event( t1, 0, Meta( 0x03, Encoding.ASCII.GetBytes( "Track1" ) ) );
		// The text is spread over several DM events, the first 20 bytes and then 100-byte pieces,
		// so the reader must join them before decoding.
		Event( t1, 0, Meta( 0x01, Encoding.ASCII.GetBytes( "DM:0000:" ).Concat( text.Take( 20 ) ).ToArray() ) );
		// A note-on between the text events takes the channel-message path, which skips two data
		// bytes.
		Event( t1, 0, 0x90, 60, 64 );
		for( int i = 20; i < text.Length; i += 100 ){
			Event( t1, 0, Meta( 0x01, Encoding.ASCII.GetBytes( "DM:0001:" ).Concat( text.Skip( i ).Take( 100 ) ).ToArray() ) );
		}
		Event( t1, 0, 0xff, 0x2f, 0 );
		file.AddRange( Encoding.ASCII.GetBytes( "MThd" ) );
		// Header length 6, format 1, two tracks, division 0x01E0 = 480 ticks per quarter.
		file.AddRange( new byte[]{ 0, 0, 0, 6, 0, 1, 0, 2, 0x01, 0xe0 } );
		Chunk( file, "MTrk", t0 );
		Chunk( file, "MTrk", t1 );
		string path = TestForm.Temp( "song.vsq" );
		File.WriteAllBytes( path, file.ToArray() );
		return path;
	}

	[Fact]
	public void OpenVsqMakesTheLipSyncAndTheScriptHasNBetweenNotes(){
		using( TestForm f = TestForm.Open() ){
			f.Answer( WriteVsq() );
			f.xmenuFileOpenVsq.PerformClick();
			// Only the second MIDI track becomes a VSQ track; the first carries only tempo and
			// meter.
			VsqTrack v = f.m_project.VsqTracks.Single();
			Assert.Equal( "ミク", v.Name );
			Assert.Equal( "あ ん ま", string.Join( " ", v.Notes.Select( n => n.Lyric ) ) );
			// 1920 clocks at 120 BPM is 2 s, then 480 more at 240 BPM adds 0.25 s.
			Assert.Equal( new double[]{ 0, 2, 2.25 }, v.Notes.Select( n => n.Begin ) );
			Assert.Equal( 12.25, f.m_project.Length );
			Character c = f.m_project.Characters.Single();
			// Track a gets the first note, 960 clocks at 120 BPM = 0 to 1 s, and the third note;
			// the N note gives it nothing.
			Assert.Equal( "0.000 - 1.000 2.250 - 12.250", string.Join( " ", c["a"].Entries ) );
			Assert.Equal( 12.25, c["base"].Entries.Single().End );
			// The whole open is one undo step.
			Assert.Single( f.m_undo );
			f.property1.SelectedIndex = 0;
			string script = TestForm.Temp( "bench.txt" );
			f.Answer( script );
			f.xmenuFileExportHatwune.PerformClick();
			// Each a entry gives a line at its start with a and a line at its end with n.
			Assert.Equal( "0.000,a\n1.000,n\n2.250,a\n12.250,n\n", File.ReadAllText( script ) );
			File.WriteAllText( script, "not a vsq" );
			// A file that is not MIDI gives one message and leaves the VSQ track already loaded in
			// place.
			f.OpenVsq( script );
			Assert.Single( f.Messages );
			Assert.Single( f.m_project.VsqTracks );
		}
	}

	[Theory]
	[InlineData( "k' i", "i" )]
	[InlineData( "s M", "u" )]
	[InlineData( "t e", "e" )]
	[InlineData( "o", "o" )]
	public void MouthShapeIsTheLastPhoneticSymbol( string phonetic, string mouth ){
		// In each case the mouth comes from the last symbol: the consonant before it is ignored,
		// and M gives u.
		Assert.Equal( mouth, new VsqNote{ Phonetic = phonetic }.Mouth );
	}

	[Fact]
	public void ClockToSecondsAcrossATempoChange(){
		Project p = new Project{ Tempos = new List<Tempo>{ new Tempo{ Clock = 0, Value = 500000 }, new Tempo{ Clock = 1920, Value = 250000 } } };
		// 960 clocks = 2 quarters × 0.5 s = 1 s.
		Assert.Equal( 1, p.ClockToSec( 960 ) );
		// 2880 is 1920 clocks (2 s) plus 960 at 0.25 s per quarter (0.5 s), giving 2.5 s;
		// SecToClock inverts this to six decimal places.
		Assert.Equal( 2.5, p.ClockToSec( 2880 ) );
		Assert.Equal( 2880, p.SecToClock( 2.5 ), 6 );
	}

	[Fact]
	public void ImportRipSyncAddsOneCharacterOrNothingOnABadLine(){
		string path = TestForm.Temp( "rin.rsp" );
		using( TestForm f = TestForm.Open() ){
			// Each line is shape, begin and end; the blank line is skipped.
			File.WriteAllText( path, "a,0.5,1\ni,1,1.5\n\na,2,3\n" );
			f.Answer( path );
			f.xmenuFileImportRipsync.PerformClick();
			Character c = f.m_project.Characters.Single();
			// The character is named after the file, without its extension.
			Assert.Equal( "rin", c.Name );
			// Only shapes that appear in the file become tracks, in order of first appearance.
			Assert.Equal( "a i", string.Join( " ", c.Tracks ) );
			Assert.Equal( "0.500 - 1.000 2.000 - 3.000", string.Join( " ", c["a"].Entries ) );
			File.WriteAllText( path, "a,0.5,1\na,0.5,x\n" );
			f.ImportRsp( path );
			Assert.Contains( " 2 行目", f.Messages.Single() );
			Assert.Single( f.m_project.Characters );
			Assert.Single( f.m_undo );
		}
	}
}
