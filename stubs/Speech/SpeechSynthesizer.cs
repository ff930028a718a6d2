// Stand-in for the Windows speech device (System.Speech): nothing is spoken, each text it is
// asked to say is written as a line "语音: <text>" to Console.Out, so the host prints it.
using System;

namespace System.Speech.Synthesis
{
    public sealed class SpeechSynthesizer : IDisposable
    {
        public void SpeakAsync(string textToSpeak)
        {
            Console.Out.WriteLine("语音: " + textToSpeak);
        }

        public void Dispose() { }
    }
}
