// Stand-in for the Unity engine: audio clips and sources, the microphone (a device: this stand-in
// records silence for the asked length of game time) and WWW reading 16-bit PCM WAV files.
using System;
using System.IO;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        internal float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        public bool GetData(float[] target, int offsetSamples)
        {
            Array.Copy(data, offsetSamples * channels, target, 0, Math.Min(target.Length, data.Length - offsetSamples * channels));
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        private float level = 1f;
        internal AudioClip playing;
        private float playingUntil;

        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
        public bool isPlaying { get { return playing != null && Time.time < playingUntil; } }

        public void Play()
        {
            if (clip != null)
                Begin(clip);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null)
                Begin(oneShot);
        }

        public void Stop() { playing = null; }

        private void Begin(AudioClip c)
        {
            float end = Time.time + c.length;
            if (!isPlaying || end >= playingUntil)
            {
                playing = c;
                playingUntil = end;
            }
        }
    }

    public static class Microphone
    {
        private static float recordingUntil = -1f;

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            recordingUntil = Time.time + lengthSec;
            // deviceName and loop are ignored here, so IsRecording turns false after lengthSec
            // even with loop set, whereas Unity keeps a looping recording going.
            return AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
        }

        public static bool IsRecording(string deviceName) { return Time.time < recordingUntil; }
    }

    public class WWW
    {
        private readonly string path;
        /// <summary>
        /// Always true here, since the file is read only when GetAudioClip is called; Unity's WWW
        /// reports false until its download finishes.
        /// </summary>
        public bool isDone { get { return true; } }

        public WWW(string url) { path = url.StartsWith("file://") ? url.Substring(7) : url; }

        public AudioClip GetAudioClip()
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                reader.ReadBytes(12);
                int channels = 1, frequency = 44100;
                while (true)
                {
                    string id = new string(reader.ReadChars(4));
                    int size = reader.ReadInt32();
                    if (id == "fmt ")
                    {
                        reader.ReadInt16();
                        channels = reader.ReadInt16();
                        frequency = reader.ReadInt32();
                        reader.ReadBytes(size - 8);
                    }
                    else if (id == "data")
                    {
                        AudioClip c = AudioClip.Create(Path.GetFileNameWithoutExtension(path), size / 2 / channels, channels, frequency, false);
                        for (int i = 0; i < c.data.Length; i++)
                            c.data[i] = reader.ReadInt16() / 32768f;
                        return c;
                    }
                    else
                        reader.ReadBytes(size);
                }
            }
        }
    }
}
