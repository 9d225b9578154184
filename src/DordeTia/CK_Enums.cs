/*
 * Six language codes; Game passes RUS or ENG when initialising the rate prompt.
 */
namespace DordeTia
{
    public class CK_Enums
    {
        public enum Local
        {
            RUS,
            ENG,
            FRA,
            GER,
            SPA,
            ITAL,
        };
    }
}
