// Stand-in for the nVLC library: only the members the player calls, handed on to
// LibVLCSharp over the system's libvlc. Not the real library.
using System;
using Declarations;
using Declarations.Media;
using Declarations.Players;
using LibVLCSharp.Shared;

namespace Declarations
{
    public interface IMediaPlayerFactory
    {
        T CreatePlayer<T>();
        T CreateMedia<T>(string input);
    }
}

namespace Declarations.Media
{
    public interface IMedia
    {
        string Input { get; }
    }
}

namespace Declarations.Players
{
    public interface IAudioPlayer
    {
        void Open(IMedia media);
        void Play();
        void Pause();
        void Stop();
        void ToggleMute();
        bool IsPlaying { get; }
        float Position { get; set; }
        long Length { get; }
        int Volume { get; set; }
        bool Mute { get; set; }
    }

    public interface IDiskPlayer : IAudioPlayer { }
}

namespace Implementation
{
    public class MediaPlayerFactory : IMediaPlayerFactory
    {
        // One LibVLC for the whole program; no sound device or video here.
        static LibVLC vlc;

        // The flag is not needed: the system's loader finds libvlc.
        public MediaPlayerFactory(bool findLibvlc)
        {
            if (vlc == null)
            {
                Core.Initialize();
                vlc = new LibVLC("--aout=adummy", "--no-video", "--quiet");
            }
        }

        public T CreatePlayer<T>()
        {
            return (T)(object)new Player(new MediaPlayer(vlc));
        }

        // input is "file:///" followed by the escaped full path.
        public T CreateMedia<T>(string input)
        {
            string path = Uri.UnescapeDataString(input.Substring("file:///".Length));
            return (T)(object)new MediaItem(input, new LibVLCSharp.Shared.Media(vlc, path, FromType.FromPath));
        }

        class MediaItem : IMedia
        {
            public readonly LibVLCSharp.Shared.Media Media;
            public string Input { get; private set; }

            public MediaItem(string input, LibVLCSharp.Shared.Media media)
            {
                Input = input;
                Media = media;
            }
        }

        class Player : IDiskPlayer
        {
            readonly MediaPlayer mp;
            bool wanted;        // Play() asked for and not paused or stopped since
            float asked = -1;   // the last position set, until libvlc reports one
            int volume = 100;
            bool mute;

            public Player(MediaPlayer mp)
            {
                this.mp = mp;
            }

            public void Open(IMedia media)
            {
                mp.Media = ((MediaItem)media).Media;
            }

            // Starts, or resumes when paused.
            public void Play()
            {
                wanted = true;
                mp.Play();
            }

            public void Pause()
            {
                wanted = false;
                mp.SetPause(true);
            }

            public void Stop()
            {
                wanted = false;
                asked = -1;
                mp.Stop();
            }

            // True from Play() on while the media is opening or playing, not once it ended.
            public bool IsPlaying
            {
                get
                {
                    VLCState s = mp.State;
                    return wanted && s != VLCState.Ended && s != VLCState.Error;
                }
            }

            // libvlc keeps a seek made while the media is still opening, but reports 0 until
            // playback has begun (also when paused before that); a song that ended is at its end.
            public float Position
            {
                get
                {
                    if (mp.State == VLCState.Ended)
                        return 1f;
                    float p = mp.Position;
                    return p <= 0 && asked >= 0 ? asked : p;
                }
                set { asked = value; mp.Position = value; }
            }

            // libvlc reports 0 while the length is unknown.
            public long Length
            {
                get { long l = mp.Length; return l > 0 ? l : -1; }
            }

            public int Volume
            {
                get { return volume; }
                set { volume = value; mp.Volume = value; }
            }

            public bool Mute
            {
                get { return mute; }
                set { mute = value; mp.Mute = value; }
            }

            public void ToggleMute()
            {
                Mute = !mute;
            }
        }
    }
}
