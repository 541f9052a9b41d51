/*
 * Licence record stored as XML in the .sys file; every field is a string.
 */
namespace ValbeVik
{
    public class IxdeRoRegistry
    {
        public string Registered;
        public string Password;
        public string RegisteredDate;
        public string TotalDays;
    }
}
