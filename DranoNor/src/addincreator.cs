using System.Windows.Forms;
using System.Security.Policy;
using System.Security.Cryptography;

namespace DranoNor
{
    /// <summary>
    /// Parameterless, void callback; any matching method can subscribe to auto-start notifications.
    /// </summary>
    public delegate void PerformAutoStartEventHandler();

}
