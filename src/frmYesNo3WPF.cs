namespace ValbeVik
{
    /// <summary>
    /// The same dialog with a single OK button, which sets Result to Yes.
    /// </summary>
    public class frmYesNo3WPF : frmYesNo2WPF
    {
        public void frmYesNo3(string text)
        {
            Build(text, ResultButton("OK", BDialogResult.Yes));
        }
    }
}
