// Stand-in anchors: namespaces of Mono.Android that the app only names in a using directive.
namespace Android.Media { internal class Anchor { } }
namespace Android.Net { internal class Anchor { } }
namespace Android.Graphics.Drawables { internal class Anchor { } }
namespace Android.Preferences { internal class Anchor { } }
namespace Android.Webkit { internal class Anchor { } }
namespace Android.Print { internal class Anchor { } }
namespace Android.Locations { internal class Anchor { } }
