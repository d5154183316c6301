/*
 * Lists the selectable languages; values count up from English at 1, so none is 0.
 */
namespace AutoLocalization
{
    public enum AvailableLanguage
    {
        English = 1,
        Japanese,
        German,
        French,
        Italian,
        Korean,
        Russian,
        Spanish,
        Chinese,
        Arabic
    }
}
