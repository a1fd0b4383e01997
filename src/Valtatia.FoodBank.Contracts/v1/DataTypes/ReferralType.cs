/*
 * Referral status codes; Unknown is zero, so an unset enum reads as Unknown.
 */
namespace Valtatia.FoodBank.Contracts.v1.DataTypes;

public enum ReferralType
{
    Unknown = 0,
    HasPreviousReferral = 1,
    NoPreviousReferral = 2,
}
