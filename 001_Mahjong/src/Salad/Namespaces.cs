// Namespaces the files import that hold no type of their own.
namespace Salad.Game { }
namespace Salad.Notifications { }
namespace Salad.Input { }
namespace Salad.AD { }
namespace Salad.Dialogs { }
