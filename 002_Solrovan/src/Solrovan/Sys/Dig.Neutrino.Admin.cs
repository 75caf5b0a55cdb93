/*
 * Nests a user account contract, with login, names, database id and a disabled flag, inside a
 * static holder class.
 */
namespace Solrovan.Sys
{
    public static class Administration
    {

        public interface IUser
        {
            string Login { get; set; }
            string FullName { get; set; }
            string Description { get; set; }
            int DbId { get; set; }
            bool Disabled { get; set; }
        }

    }
}
