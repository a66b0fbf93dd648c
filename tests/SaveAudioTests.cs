/*
 * A two-channel clip of four frames is saved with SaveAudio, read back from persistentDataPath
 * through WWW, and compared by frame count, channels, rate and each interleaved sample to three
 * decimals. Tests in this assembly run one at a time, because every test class shares the static
 * scene, time and PlayerPrefs.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveAudioTests
{
    [Fact]
    public void SavedClipComesBackThroughWWWWithTheSameSamples()
    {
        AudioClip clip = AudioClip.Create("rec", 4, 2, 22050, false);
        clip.data = new float[] { 0f, 0.5f, -0.5f, 0.25f, 1f, -1f, 0.125f, 0f };
        SaveAudio.Save("roundtrip", clip);

        AudioClip loaded = new WWW("file://" + Path.Combine(Application.persistentDataPath, "roundtrip.wav")).GetAudioClip();

        Assert.Equal(4, loaded.samples);
        Assert.Equal(2, loaded.channels);
        Assert.Equal(22050, loaded.frequency);
        float[] back = new float[8];
        loaded.GetData(back, 0);
        for (int i = 0; i < 8; i++)
            Assert.Equal(clip.data[i], back[i], 3);
    }
}
