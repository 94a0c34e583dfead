// Stand-in for Microsoft.CognitiveServices.Speech (a cloud service and a microphone, not served
// by any registry here). The key is never checked; the "microphone" is text that the host hands
// in (Anfitrion.Decir): while recognition runs, each phrase raises Recognizing and Recognized.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.CognitiveServices.Speech
{
    public class SpeechConfig
    {
        public string SpeechRecognitionLanguage { get; set; }
        /// <summary>
        /// The key and region are ignored and a blank config comes back; the real FromSubscription
        /// keeps them to authenticate with the service.
        /// </summary>
        public static SpeechConfig FromSubscription(string clave, string region) { return new SpeechConfig(); }
    }

    public class SpeechRecognitionResult { public string Text { get; internal set; } }
    public class SessionEventArgs : EventArgs { }
    public class SpeechRecognitionEventArgs : SessionEventArgs { public SpeechRecognitionResult Result { get; internal set; } }

    public class SpeechRecognizer : IDisposable
    {
        internal static readonly List<SpeechRecognizer> escuchando = new List<SpeechRecognizer>();
        public event EventHandler<SpeechRecognitionEventArgs> Recognizing, Recognized;
        public event EventHandler<SessionEventArgs> SessionStarted, SessionStopped;

        public SpeechRecognizer(SpeechConfig config) { }
        public SpeechRecognizer(SpeechConfig config, Audio.AudioConfig audio) : this(config) { }

        public Task StartContinuousRecognitionAsync()
        {
            if (!escuchando.Contains(this)) { escuchando.Add(this); SessionStarted?.Invoke(this, new SessionEventArgs()); }
            return Task.CompletedTask;
        }
        public Task StopContinuousRecognitionAsync()
        {
            if (escuchando.Remove(this)) SessionStopped?.Invoke(this, new SessionEventArgs());
            return Task.CompletedTask;
        }
        public void Dispose() { escuchando.Remove(this); }

        // The microphone hears a phrase.
        public static void Oir(string texto)
        {
            foreach (var r in escuchando.ToArray())
            {
                var e = new SpeechRecognitionEventArgs { Result = new SpeechRecognitionResult { Text = texto } };
                r.Recognizing?.Invoke(r, e);
                r.Recognized?.Invoke(r, e);
            }
        }
    }
}

namespace Microsoft.CognitiveServices.Speech.Audio
{
    public class AudioConfig { public static AudioConfig FromDefaultMicrophoneInput() { return new AudioConfig(); } }
}

namespace Microsoft.CognitiveServices.Speech.Transcription { }
