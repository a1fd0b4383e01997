/*
 * Loads one voucher request by id, together with its assessor, emergency relief voucher,
 * individual referral card, client and pickup location, and flattens it into a GetVoucherResponse.
 * SetParameters must be called before DispatchAsync, because the id is kept in a field that the
 * two methods share. DispatchAsync returns null when no row matches. Otherwise it passes the
 * entity to GetResponse, which copies each related object into its nested response type, or leaves
 * that section null when the object is absent.
 */
using Valtatia.Api.Common.CQRS.Queries;
using Valtatia.FoodBank.Contracts.v1.Response;
using Valtatia.FoodBank.Domain;
using Microsoft.EntityFrameworkCore;

namespace Valtatia.FoodBank.Queries.v1;

public class GetVoucherResponseQuery : IDispatchableQuery<GetVoucherResponse>
{
    private FoodBankContext _foodBankContext;

    public GetVoucherResponseQuery(FoodBankContext foodBankContext)
    {
        _foodBankContext = foodBankContext;
    }
    
    /// <summary>
    /// Stays 0 until SetParameters is called, so dispatching without it looks up id 0.
    /// </summary>
    private int _id;

    public void SetParameters(int id) => _id = id;
    
    public async Task<GetVoucherResponse?> DispatchAsync()
    {
        // The Include calls fill, in this same query, the navigation properties that GetResponse
        // reads; those properties are the only sources for the response's nested sections.
        var voucherRequest = await _foodBankContext.VoucherRequests
            .Include(x => x.Assessor)
            .Include(x => x.EmergencyReliefVoucher)
            .Include(x => x.IndividualReferralCard)
            .Include(x => x.Client)
            .Include(x => x.PickupLocation)
            .FirstOrDefaultAsync(x => x.Id == _id);
            
        // A null result means "not found", which keeps it apart from a found request whose related
        // sections happen to be empty.
        if (voucherRequest == null)
            return null;

        return GetResponse(voucherRequest);
    }

    private GetVoucherResponse GetResponse(VoucherRequest voucherRequest)
    {
        // Every section is checked for null on its own, so a request can map with any mix of
        // present and absent parts. Voucher and Card are independent: a request with only a
        // referral card gives Voucher = null and Card = { MonthsValid }, and a request with both
        // fills both.
        return new GetVoucherResponse
        {
            Assessor = voucherRequest.Assessor != null
                ? new GetVoucherResponse.GetVoucherRequestAssessor
                {
                    Name = voucherRequest.Assessor?.Name,
                    Email = voucherRequest.Assessor?.Email
                }
                : null,
            Client = voucherRequest.Client != null
                ? new GetVoucherResponse.GetVoucherRequestClient
                {
                    Title = voucherRequest.Client.Title,
                    FirstName = voucherRequest.Client.FirstName,
                    LastName = voucherRequest.Client.LastName,
                    YearOfBirth = voucherRequest.Client.YearOfBirth,
                    HasAcceptedPaymentTerms = voucherRequest.Client.HasAcceptedPaymentTerms,
                    HasAcceptedIdentityRequirement = voucherRequest.Client.HasAcceptedIdentityRequirement,
                    HasAgreedToEntryConditions = voucherRequest.Client.HasAgreedToEntryConditions,
                    ReferralType = voucherRequest.Client.ReferralType,
                    NumberOfOccupants = voucherRequest.Client.NumberOfOccupants,
                    Address = voucherRequest.Client.Address,
                    Suburb = voucherRequest.Client.Suburb,
                    Postcode = voucherRequest.Client.Postcode,
                    Email = voucherRequest.Client.Email,
                    Phone = voucherRequest.Client.Phone,
                    Indigenous = voucherRequest.Client.Indigenous
                }
                : null,
            PickupLocation = voucherRequest.PickupLocation != null
                ? new GetVoucherResponse.GetVoucherRequestPickupLocation
                {
                    Id = voucherRequest.PickupLocation.Id,
                    Name = voucherRequest.PickupLocation.Name,
                }
                : null,
            Voucher = voucherRequest.EmergencyReliefVoucher != null
                ? new GetVoucherResponse.GetVoucherRequestSingleUseVoucher
                {
                    MonthsValid = voucherRequest.EmergencyReliefVoucher.MonthsValid,
                    AgencyPaymentValue = voucherRequest.EmergencyReliefVoucher.AgencyPaymentValue
                }
                : null,
            Card = voucherRequest.IndividualReferralCard != null
                ? new GetVoucherResponse.GetVoucherRequestMultipleUseCard
                {
                    MonthsValid = voucherRequest.IndividualReferralCard.MonthsValid
                }
                : null
        };
    }
}
