/*
 * Builds a voucher-request entity graph from a create request, validates it, saves it and reports
 * the new Id. The command is used in two steps: SetParameters stores the incoming request, then
 * DispatchAsync maps it through GetVoucherRequest, runs the injected validator on the mapped
 * entity (not the raw request), adds it to the context and saves. Invalid input throws before
 * anything is added to the context, so no partial graph is tracked.
 */
using Valtatia.Api.Common.CQRS.Commands;
using Valtatia.Api.Common.Exceptions;
using Valtatia.Api.Common.ResultObject;
using Valtatia.FoodBank.Contracts.v1.Request;
using Valtatia.FoodBank.Domain;
using FluentValidation;
using System;
using System.Net;
using System.Threading.Tasks;

namespace Valtatia.FoodBank.Commands.v1
{
    public class CreateVoucherCommand : IDispatchableCommand
    {
        /// <summary>
        /// Injected through the constructor and shared by the add and the save in DispatchAsync.
        /// </summary>
        private FoodBankContext foodBankContext;
        private IValidator<VoucherRequest> validator;
        private CreateVoucherRequest _createVoucherRequest;

        public CreateVoucherCommand(FoodBankContext foodBankContext, IValidator<VoucherRequest> validator)
        {
            this.foodBankContext = foodBankContext;
            this.validator = validator;
        }

        /// <summary>
        /// Must be called before DispatchAsync, because GetVoucherRequest reads fields of the
        /// stored request with no null check on the request itself.
        /// </summary>
        public void SetParameters(CreateVoucherRequest createVoucherRequest)
        {
            _createVoucherRequest = createVoucherRequest;
        }

        public async Task<CommandResult> DispatchAsync()
        {
            var voucherRequest = GetVoucherRequest();

            // The validator checks the mapped VoucherRequest, so its rules see the entity as it
            // will be stored, including the server-set CreatedOn and CreatedBy values.
            var validation = await validator.ValidateAsync(voucherRequest);
            if (!validation.IsValid)
            {
                // Throwing here stops the add and save below, so an invalid request never reaches
                // the database.
                throw ClientException.CreateWithValidationResult(validation);
            }

            foodBankContext.VoucherRequests.Add(voucherRequest);

            // SaveChangesAsync returns the count of state entries written, so any value above zero
            // means the graph was stored; the Id is read after the save. Zero maps to a failure
            // result with status NotModified.
            return await foodBankContext.SaveChangesAsync() > 0 ?
                CommandResult.Ok(voucherRequest.Id) :
                CommandResult.Fail(new RequestError("Voucher Request was not created.", HttpStatusCode.NotModified));
        }

        /// <summary>
        /// Copies each section of the request only when it is present; a missing Assessor, Client,
        /// Voucher or Card leaves that navigation null. Each CreatedOn is taken by its own
        /// DateTimeOffset.Now call, so the timestamps on the parent and children can differ
        /// slightly.
        /// </summary>
        private VoucherRequest GetVoucherRequest()
        {
            return new VoucherRequest()
            {
                Assessor = _createVoucherRequest.Assessor is null ? null : new Assessor
                {
                    Name = _createVoucherRequest.Assessor.Name,
                    Email = _createVoucherRequest.Assessor.Email
                },
                Client = _createVoucherRequest.Client is null ? null : new Client
                {
                    Title = _createVoucherRequest.Client.Title,
                    FirstName = _createVoucherRequest.Client.FirstName,
                    LastName = _createVoucherRequest.Client.LastName,
                    YearOfBirth = _createVoucherRequest.Client.YearOfBirth,
                    HasAcceptedPaymentTerms = _createVoucherRequest.Client.HasAcceptedPaymentTerms,
                    HasAcceptedIdentityRequirement = _createVoucherRequest.Client.HasAcceptedIdentityRequirement,
                    HasAgreedToEntryConditions = _createVoucherRequest.Client.HasAgreedToEntryConditions,
                    ReferralType = _createVoucherRequest.Client.ReferralType,
                    NumberOfOccupants = _createVoucherRequest.Client.NumberOfOccupants,
                    Address = _createVoucherRequest.Client.Address,
                    Suburb = _createVoucherRequest.Client.Suburb,
                    Postcode = _createVoucherRequest.Client.Postcode,
                    Email = _createVoucherRequest.Client.Email,
                    Phone = _createVoucherRequest.Client.Phone,
                    Indigenous = _createVoucherRequest.Client.Indigenous
                },
                EmergencyReliefVoucher = _createVoucherRequest.Voucher is null ? null : new EmergencyReliefVoucher
                {
                    MonthsValid = _createVoucherRequest.Voucher.MonthsValid,
                    AgencyPaymentValue = _createVoucherRequest.Voucher.AgencyPaymentValue,
                    CreatedOn = DateTimeOffset.Now.ToUniversalTime(),
                    CreatedBy = ""
                },
                IndividualReferralCard = _createVoucherRequest.Card is null ? null : new IndividualReferralCard
                {
                    MonthsValid = _createVoucherRequest.Card.MonthsValid,
                    CreatedOn = DateTimeOffset.Now.ToUniversalTime(),
                    CreatedBy = "user"
                },
                PickupLocationId = _createVoucherRequest.PickupLocationId,
                CreatedOn = DateTimeOffset.Now.ToUniversalTime(),
                CreatedBy = "user"
            };
        }
    }
}
