// Stand-in for the Unity engine's UnityEngine.Windows.Speech: no microphone; the host's heard
// phrases (Engine.Hear) are matched against the keywords of every running recognizer.
using System;
using System.Collections.Generic;

namespace UnityEngine.Windows.Speech
{
    public enum ConfidenceLevel
    {
        Medium,
        Low,
    }

    public struct PhraseRecognizedEventArgs
    {
        public readonly string text;

        internal PhraseRecognizedEventArgs(string text)
        {
            this.text = text;
        }
    }

    public sealed class KeywordRecognizer : IDisposable
    {
        public delegate void PhraseRecognizedDelegate(PhraseRecognizedEventArgs args);

        internal static readonly List<KeywordRecognizer> all = new List<KeywordRecognizer>();
        readonly string[] keywords;

        public KeywordRecognizer(string[] keywords, ConfidenceLevel minimumConfidence)
        {
            this.keywords = (string[])keywords.Clone();
            all.Add(this);
        }

        public event PhraseRecognizedDelegate OnPhraseRecognized;

        public bool IsRunning { get; private set; }

        public void Start() => IsRunning = true;
        public void Stop() => IsRunning = false;

        public void Dispose()
        {
            IsRunning = false;
            all.Remove(this);
        }

        // A phrase equal to a keyword, case aside, is reported with the keyword as registered.
        internal void Hear(string phrase)
        {
            string keyword = Array.Find(keywords, k => string.Equals(k, phrase, StringComparison.OrdinalIgnoreCase));
            if (IsRunning && keyword != null)
            {
                OnPhraseRecognized?.Invoke(new PhraseRecognizedEventArgs(keyword));
            }
        }
    }
}
