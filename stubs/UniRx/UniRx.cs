// Stands in for the UniRx library, whose namespace GuiManager imports without using any of it.
namespace UniRx { internal static class Placeholder { } }
