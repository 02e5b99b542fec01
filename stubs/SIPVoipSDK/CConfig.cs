// Stands in for the outside softphone SDK's phone configuration (no audio: devices and options are kept as values).
using System;
using System.IO;
using System.Linq;

namespace SIPVoipSDK
{
    public class CConfig
    {
        static readonly string[] Chaves = { "ActivePlaybackDevice", "ActiveRecordDevice", "EchoCancelationEnabled",
            "NoiseReductionEnabled", "AutoGainControlEnabled", "RingToneFile", "RingToneEnabled" };
        const string Dispositivo = "Padrão";

        public int PlaybackDeviceCount { get { return 1; } }
        public int RecordDeviceCount { get { return 1; } }
        public string this[int i] { get { return Dispositivo; } }
        public string get_RecordDevice(int i) { return Dispositivo; }
        public string ActivePlaybackDevice { get; set; } = Dispositivo;
        public string ActiveRecordDevice { get; set; } = Dispositivo;
        public int EchoCancelationEnabled { get; set; } = 1;
        public int NoiseReductionEnabled { get; set; } = 1;
        public int AutoGainControlEnabled { get; set; }
        public string RingToneFile { get; set; } = "telephone-ring.wav";
        public int RingToneEnabled { get; set; } = 1;
        // Registro: "host:porta", ramal e senha
        public string RegDomain { get; set; } = "";
        public string RegUser { get; set; } = "";
        public string RegPass { get; set; } = "";

        internal string Texto()
        {
            return string.Join("\r\n", Chaves.Select(k => k + "=" + GetType().GetProperty(k).GetValue(this)));
        }

        internal void Ler(string texto)
        {
            foreach (var linha in texto.Split('\n'))
            {
                int i = linha.IndexOf('=');
                if (i < 0 || !Chaves.Contains(linha.Substring(0, i))) continue;
                var p = GetType().GetProperty(linha.Substring(0, i));
                p.SetValue(this, Convert.ChangeType(linha.Substring(i + 1).TrimEnd('\r'), p.PropertyType));
            }
        }

        public void Store(string file)
        {
            File.WriteAllText(file, Texto());
        }

        // 0 = lido; 1 = arquivo ausente ou inválido
        public int Load(string file)
        {
            try { Ler(File.ReadAllText(file)); return 0; }
            catch (Exception) { return 1; }
        }
    }
}
