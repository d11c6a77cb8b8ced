/*
 * Writes an SWF with no content to the first argument's path, or to example.swf, and prints its
 * bytes in hex. It then decodes the encoded U32 0x96 0x01, which is 0x16 + 1 × 128 = 150.
 */
using System;
using System.IO;
using Mirebex.Lib.Swf;

class Program{
	static void Main( string[] args ){
		string path = args.Length > 0 ? args[0] : "example.swf";
		using( SwfWriter w = new SwfWriter( new FileStream( path, FileMode.Create ) ) ){
		}
		Console.WriteLine( "wrote " + path + ": " + BitConverter.ToString( File.ReadAllBytes( path ) ) );
		byte[] bytes = new byte[]{ 0x96, 0x01 };
		Console.WriteLine( "EncodedU32 " + BitConverter.ToString( bytes ) + " = " + SwfWriter.GetEncodedU32( bytes ) );
	}
}
