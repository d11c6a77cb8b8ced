// Stand-in for the sound output device: this machine has none. It plays nothing; it writes each
// command it gets to the console, so a run shows what would sound.
using System;

namespace LipSync{
	public static class SoundDevice{
		public static void Open( string file ){
			Console.WriteLine( "sound: open " + file );
		}
		public static void Play( double time, double speed ){
			Console.WriteLine( "sound: play from " + time.ToString( "0.000" ) + " s at x" + speed.ToString( "0.00" ) );
		}
		public static void Stop(){
			Console.WriteLine( "sound: stop" );
		}
		public static void Volume( int volume, bool mute ){
			Console.WriteLine( "sound: volume " + volume + ( mute ? " (muted)" : "" ) );
		}
	}
}
