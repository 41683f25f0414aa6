// Namespaces the files import that hold no type of their own.
namespace Salad.Game { }
namespace Salad.Notifications { }
namespace Salad.Input { }
namespace Salad.AD { }
namespace Salad.Dialogs { }
namespace Salad.Advertising.VideoProviders { }
namespace Salad.Tweening { }
namespace Salad.Tweening.Easings { }
namespace Mahjong.Utils.Extensions { }
namespace Mahjong.GameModel.PowerUps { }
namespace Salad.Ads { }
// An empty namespace of the Android stand-in is not seen from this assembly.
namespace Microsoft.Xna.Framework.GamerServices { }
