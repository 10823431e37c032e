// A plain stand-in for the irrKlang sound engine, which no registry serves and which drives a sound
// device these machines lack: nothing is heard, so no sound is ever playing.
namespace IrrKlang
{
    public class ISoundEngine
    {
        public float SoundVolume = 1;

        public void Play2D(string soundFileName)
        {
        }

        public bool IsCurrentlyPlaying(string soundFileName)
        {
            return false;
        }

        public void StopAllSounds()
        {
        }
    }
}
