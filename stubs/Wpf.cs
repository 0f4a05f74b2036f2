// Stand-in for the WPF font types that Program.cs names; WPF does not run here.
namespace System.Windows
{
    public enum FontStyles { Normal, Italic }

    public enum FontWeights { Normal, Bold, ExtraBold }
}

namespace System.Windows.Media
{
    public record FontFamily(string Source);
}
