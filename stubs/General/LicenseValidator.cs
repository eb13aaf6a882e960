// Stand-in for the product's licence check (General.LicenseValidator). It always refuses: no key
// is valid here, whatever is stored.
namespace General
{
    public class LicenseValidator
    {
        public LicenseValidator(string licenseKey)
        {
        }

        public bool IsValid { get { return false; } }
        public bool IsUnlimited { get { return false; } }
        public bool IsEvaluation { get { return false; } }
        public bool IsExpired { get { return false; } }
        public int ComputersAllowed { get { return 0; } }
    }
}
