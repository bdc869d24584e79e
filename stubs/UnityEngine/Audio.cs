// A plain stand-in for the Unity engine: clips read from the Resources folder beside the running program,
// and sources that write a line to the console for each play instead of sounding on a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>In seconds.</summary>
        public float length;
    }

    public static class Resources
    {
        static string Folder(string pPath) { return Path.Combine(AppContext.BaseDirectory, "Resources", pPath); }

        /// <summary>The WAV clip at that path, without extension, under Resources; null when there is none.</summary>
        public static Object Load(string pPath)
        {
            string file = Folder(pPath) + ".wav";
            return File.Exists(file) ? LoadClip(file) : null;
        }

        public static Object[] LoadAll(string pPath)
        {
            string folder = Folder(pPath);
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.wav").Select(LoadClip).ToArray() : new Object[0];
        }

        static Dictionary<string, AudioClip> _Loaded = new Dictionary<string, AudioClip>();

        /// <summary>
        /// Reads the length from the WAV header: the data chunk's size over the fmt chunk's bytes per second.
        /// A file is read once; later loads get the same clip.
        /// </summary>
        static AudioClip LoadClip(string pFile)
        {
            AudioClip clip;
            if (_Loaded.TryGetValue(pFile, out clip)) return clip;
            byte[] bytes = File.ReadAllBytes(pFile);
            int bytesPerSecond = 0, dataSize = 0;
            for (int i = 12; i + 8 <= bytes.Length; i += 8 + BitConverter.ToInt32(bytes, i + 4))
            {
                string chunk = Encoding.ASCII.GetString(bytes, i, 4);
                if (chunk == "fmt ") bytesPerSecond = BitConverter.ToInt32(bytes, i + 16);
                if (chunk == "data") dataSize = BitConverter.ToInt32(bytes, i + 4);
            }
            return _Loaded[pFile] = new AudioClip { name = Path.GetFileNameWithoutExtension(pFile), length = bytesPerSecond == 0 ? 0 : (float) dataSize / bytesPerSecond };
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        public bool mute;
        bool _Playing;
        float _PlayedAt;

        /// <summary>True from Play() until Stop(), or until a clip that doesn't loop has played through.</summary>
        public bool isPlaying
        {
            get { return _Playing && (loop || Time.time - _PlayedAt < clip.length / pitch); }
        }

        public void Play()
        {
            _Playing = true;
            _PlayedAt = Time.time;
            Console.WriteLine("[sound] " + clip.name + " volume " + volume + " pitch " + pitch);
        }

        public void Stop() { _Playing = false; }
    }
}
