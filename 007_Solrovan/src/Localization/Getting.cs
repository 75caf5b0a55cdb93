/*
 * Returns the English text when the static CurrentCultureName equals 1033, otherwise the other
 * text.
 */
namespace Solrovan.Localization
{ public class Getting
    { public static int CurrentCultureName=1033;
      public static string EO(string en, string other)
        { if (CurrentCultureName==1033) {return en;}
          else {return other;}
        }
    }
}
