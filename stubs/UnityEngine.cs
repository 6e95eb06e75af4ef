// Stand-in for the Unity engine: the members that RandomHorn calls; NLayer decodes the mp3 files.
using System;
using System.IO;
using NLayer;

namespace UnityEngine {
    public class Object {
        public string name;
    }

    public class MonoBehaviour : Object {
        /// <summary>
        /// Returns the object itself only if it is a T, else default; Unity searches every
        /// component on the object's GameObject.
        /// </summary>
        public T GetComponent<T>() => this is T component ? component : default;
    }

    public enum AudioDataLoadState { Failed, Loaded }

    public enum AudioType { MPEG }

    public class AudioClip : Object {
        public AudioDataLoadState loadState;
    }
}

namespace UnityEngine.Networking {
    public class UnityWebRequest {
        public enum Result { Success, ConnectionError }

        public Result result;
        public string error;
        internal string path;
        internal AudioClip clip = new AudioClip();

        /// <summary>
        /// Decodes the whole file at once, unlike Unity's asynchronous request.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest() {
            try {
                using MpegFile file = new MpegFile(path);
                float[] buffer = new float[4096];
                while (file.ReadSamples(buffer, 0, buffer.Length) > 0) { }
                clip.loadState = AudioDataLoadState.Loaded;
            } catch (InvalidDataException) {
            } catch (Exception e) {
                result = Result.ConnectionError;
                error = e.Message;
            }
            return new UnityWebRequestAsyncOperation();
        }
    }

    public class UnityWebRequestAsyncOperation {
        public bool isDone = true;
    }

    public static class UnityWebRequestMultimedia {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) => new UnityWebRequest { path = uri };
    }

    public static class DownloadHandlerAudioClip {
        public static AudioClip GetContent(UnityWebRequest request) => request.clip;
    }
}
