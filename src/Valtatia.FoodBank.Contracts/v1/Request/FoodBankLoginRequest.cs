/*
 * Username and password pair sent as food bank login credentials.
 */
namespace Valtatia.FoodBank.Contracts.v1.Request;

public class FoodBankLoginRequest
{
    public string Username { get; set; }
    public string Password { get; set; }
}
