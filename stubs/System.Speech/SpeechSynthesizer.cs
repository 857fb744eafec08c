// Stand-in for System.Speech.Synthesis (not in Mono): SpeakAsync hands the text to espeak-ng,
// when it is installed, without waiting for it; otherwise it does nothing.
using System;
using System.Diagnostics;
using System.IO;

namespace System.Speech.Synthesis
{
    public class Prompt
    {
    }

    public class SpeechSynthesizer
    {
        private const string Espeak = "/usr/bin/espeak-ng";

        // Rate is -10..10 (0 normal), Volume is 0..100, as in System.Speech.
        public int Rate { get; set; }

        public int Volume { get; set; } = 100;

        public void SetOutputToDefaultAudioDevice()
        {
        }

        public Prompt SpeakAsync(string textToSpeak)
        {
            if (File.Exists(Espeak))
            {
                // espeak-ng speaks 175 words a minute by default; -a is 0..200 with 100 normal.
                int speed = Math.Max(80, 175 + Rate * 20);
                int amplitude = Math.Max(0, Math.Min(100, Volume));
                ProcessStartInfo info = new ProcessStartInfo(Espeak);
                info.Arguments = "-s " + speed + " -a " + amplitude + " -- \"" + (textToSpeak ?? "").Replace("\"", "\\\"") + "\"";
                info.UseShellExecute = false;
                Process.Start(info);
            }
            return new Prompt();
        }
    }
}
