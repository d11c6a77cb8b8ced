/*
 * Tests the SWF writer. Disposing it writes a five-byte header and closes the stream.
 * GetEncodedU32 reads one to five bytes as little-endian 7-bit groups; for example 0x96 0x01 gives
 * 0x16 + 1 × 128 = 150, and five bytes reach int.MaxValue.
 */
using System.IO;
using Mirebex.Lib.Swf;
using Xunit;

public class LibraryTests{
	[Fact]
	public void SwfWriterWritesHeaderAndClosesStream(){
		string path = TestForm.Temp( "a.swf" );
		FileStream fs = new FileStream( path, FileMode.Create );
		using( SwfWriter w = new SwfWriter( fs ) ){
		}
		// The writer closes the stream it was given.
		Assert.False( fs.CanWrite );
		Assert.Equal( new byte[]{ 0x46, 0x57, 0x53, 6, 0 }, File.ReadAllBytes( path ) );
	}

	[Theory]
	[InlineData( new byte[]{ 0x7f }, 127 )]
	[InlineData( new byte[]{ 0x96, 0x01 }, 150 )]
	[InlineData( new byte[]{ 0x80, 0x80, 0x01 }, 1 << 14 )]
	[InlineData( new byte[]{ 0x80, 0x80, 0x80, 0x01 }, 1 << 21 )]
	[InlineData( new byte[]{ 0xff, 0xff, 0xff, 0xff, 0x07 }, int.MaxValue )]
	public void GetEncodedU32ReadsOneToFiveBytes( byte[] bytes, int value ){
		Assert.Equal( value, SwfWriter.GetEncodedU32( bytes ) );
	}
}
