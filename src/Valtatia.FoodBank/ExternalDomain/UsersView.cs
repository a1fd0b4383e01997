/*
 * A row of the external users table; the tests store a hashed password there.
 */
namespace Valtatia.FoodBank.ExternalDomain;

public class UsersView
{
    public int Id { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
}
