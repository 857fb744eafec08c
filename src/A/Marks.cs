using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json.Linq;

namespace A
{
    // The marks the main window paints and reads back as colours.
    internal static class GY { public static Color U() { return Color.Yellow; } }
    internal static class DY { public static Color U() { return Color.LightPink; } }
    internal static class ZY { public static Color U() { return Color.LightGreen; } }
    internal static class EY { public static Color U() { return Color.White; } }
    internal static class CK { public static Color U() { return Color.LightCyan; } }
    internal static class YK { public static Color U() { return Color.LightSteelBlue; } }

    internal static class LK
    {
        public static string U() { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
    }

    internal static class IT
    {
        public static JObject U { get { return new JObject(); } }
    }

    internal static class ZL
    {
        public static JObject U(JToken token) { return (JObject)token; }
    }

    internal static class HN { public static AxisType U() { return AxisType.Secondary; } }
    internal static class AN { public static AxisType U() { return AxisType.Secondary; } }
    internal static class JN { public static AxisType U() { return AxisType.Secondary; } }

    internal static class GN
    {
        public static A U() { return G.globalObj; }
    }

    internal static class RF
    {
        // GetDepositAddress takes the coin's ticker as the exchange writes it.
        public static string U(string coin) { return coin.Trim().ToUpperInvariant(); }
    }

    internal static class Q
    {
        // The resources AssemblyResolver reads are hidden ones; their bytes pass through unchanged.
        public static byte[] U(long key, Stream stream)
        {
            MemoryStream memory = new MemoryStream();
            stream.CopyTo(memory);
            return memory.ToArray();
        }
    }
}
