/*
 * Turns a clip's samples into a 16-bit PCM WAV file in the persistent data folder, replacing any
 * file of that name.
 */
using UnityEngine;
using System.IO;

public static class SaveAudio
{
    // writes the clip to Application.persistentDataPath as a 16-bit PCM WAV file named name + ".wav"
    public static void Save(string name, AudioClip clip)
    {
        // Holds one float per channel per sample frame, interleaved.
        float[] samples = new float[clip.samples * clip.channels];
        clip.GetData(samples, 0);

        using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(Application.persistentDataPath, name + ".wav"))))
        {
            writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            // RIFF size is the 36 header bytes after this field plus 2 bytes per sample, so one
            // second of mono 44100 Hz gives 36 + 88200.
            writer.Write(36 + samples.Length * 2);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)clip.channels);
            writer.Write(clip.frequency);
            writer.Write(clip.frequency * clip.channels * 2);
            writer.Write((short)(clip.channels * 2));
            writer.Write((short)16);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
            writer.Write(samples.Length * 2);
            foreach (float sample in samples)
                writer.Write((short)(System.Math.Clamp(sample, -1f, 1f) * 32767f));
        }
    }
}
