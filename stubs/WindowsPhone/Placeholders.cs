// Placeholders for the Windows Phone namespaces that the app only names in `using` lines:
// one internal type each, so that the namespace exists. Nothing more.
namespace System.Windows.Ink { internal class NamespacePlaceholder { } }
namespace System.Windows.Media.Animation { internal class NamespacePlaceholder { } }
namespace System.Windows.Documents { internal class NamespacePlaceholder { } }
namespace System.Windows.Markup { internal class NamespacePlaceholder { } }
namespace System.Windows.Graphics { internal class NamespacePlaceholder { } }
namespace System.Windows.Automation { internal class NamespacePlaceholder { } }
namespace System.Windows.Automation.Peers { internal class NamespacePlaceholder { } }
namespace System.Windows.Automation.Provider { internal class NamespacePlaceholder { } }
namespace System.Windows.Controls.Primitives { internal class NamespacePlaceholder { } }
namespace Microsoft.Phone.UserData { internal class NamespacePlaceholder { } }
namespace Microsoft.Phone.Controls.LocalizedResources { internal class NamespacePlaceholder { } }
namespace Microsoft.Devices.Radio { internal class NamespacePlaceholder { } }
namespace Microsoft.Devices.Environment { internal class NamespacePlaceholder { } }
namespace Microsoft.Xna.Framework { internal class NamespacePlaceholder { } }
namespace Microsoft.Xna.Framework.Audio { internal class NamespacePlaceholder { } }
