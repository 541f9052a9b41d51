/*
 * Three outcomes that a WPF dialog reports through its Result field.
 */
namespace ValbeVik
{
    public enum BDialogResult
    {
        Yes,
        No,
        Cancel
    }
}
