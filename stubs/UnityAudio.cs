// Stand-in for Unity's audio: AudioClip (samples in memory), AudioSource (a playing source's time
// advances with the frames and it stops at the clip's end) and Microphone (one device, filled as
// frames pass with the samples the host feeds it, silence when it has none). No sound is made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        internal float[] data;
        public int frequency { get; private set; }
        public int samples { get { return data.Length; } }
        public float length { get { return (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, data = new float[lengthSamples], frequency = frequency };
        }
        /// <summary>Reads from offset on, wrapping round the clip's end.</summary>
        public bool GetData(float[] buffer, int offset)
        {
            for (int i = 0; i < buffer.Length; i++) buffer[i] = data[(offset + i) % data.Length];
            return true;
        }
        public bool SetData(float[] buffer, int offset)
        {
            for (int i = 0; i < buffer.Length; i++) data[(offset + i) % data.Length] = buffer[i];
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float volume = 1;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play() { time = 0; isPlaying = clip != null; }
        public void Stop() { isPlaying = false; time = 0; }

        /// <summary>The samples under the play head, silence when stopped.</summary>
        public void GetOutputData(float[] buffer, int channel)
        {
            if (isPlaying && clip) clip.GetData(buffer, (int)(time * clip.frequency));
            else Array.Clear(buffer, 0, buffer.Length);
        }

        void Update()
        {
            if (!isPlaying) return;
            if (!clip) { isPlaying = false; return; }
            time += Time.deltaTime;
            if (time >= clip.length)
            {
                if (loop) time -= clip.length;
                else { isPlaying = false; time = 0; }
            }
        }
    }

    public static class Microphone
    {
        static AudioClip clip;
        static bool looping, recording;
        static int position;
        static readonly Queue<float> heard = new Queue<float>();
        public static string[] devices = { "Microphone" };

        public static AudioClip Start(string device, bool loop, int lengthSec, int frequency)
        {
            clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            looping = loop; recording = true; position = 0;
            return clip;
        }
        public static void End(string device) { recording = false; }
        public static bool IsRecording(string device) { return recording; }
        public static int GetPosition(string device) { return recording ? position : 0; }

        /// <summary>The host: samples the microphone will hear, in order.</summary>
        public static void Feed(IEnumerable<float> samples) { foreach (float s in samples) heard.Enqueue(s); }

        internal static void Reset() { clip = null; recording = false; heard.Clear(); }

        /// <summary>One frame of recording.</summary>
        internal static void Tick()
        {
            if (!recording) { heard.Clear(); return; }
            int n = (int)(clip.frequency * Engine.FrameSeconds);
            for (int i = 0; i < n; i++)
            {
                clip.data[position] = heard.Count > 0 ? heard.Dequeue() : 0;
                if (++position >= clip.samples)
                {
                    if (!looping) { recording = false; return; }
                    position = 0;
                }
            }
        }
    }
}
