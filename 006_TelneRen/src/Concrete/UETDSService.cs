/*
 * Validates input locally before calling the base-class methods that do the actual work. Each
 * public method checks its arguments in a fixed order and stops at the first failure. On failure
 * it returns a result whose ResultMessage joins the validator's error messages with ", " and whose
 * ResultCode stays null. The base method runs only when all checks pass.
 */
using FluentValidation.Results;
using TelneRen.Abstract;
using TelneRen.Concrete.Constants.Errors;
using TelneRen.Concrete.Core;
using TelneRen.Concrete.Validators;
using System.Collections.Generic;
using System.Linq;

namespace TelneRen.Concrete
{
    public class UETDSService : UETDSServiceBase, IUETDSService
    {
        /// <summary>
        /// Set once in the constructor from SingletonEngine instances rather than constructed per
        /// call.
        /// </summary>
        private readonly CredentialValidator _credentialValidator;
        private readonly UETDSExpeditionValidator _uetdsExpeditionValidator;
        private readonly UETDSExpeditionFreightValidator _uetdsExpeditionFreightValidator;

        public UETDSService()
        {
            _credentialValidator = SingletonEngine<CredentialValidator>.Instance;
            _uetdsExpeditionValidator = SingletonEngine<UETDSExpeditionValidator>.Instance;
            _uetdsExpeditionFreightValidator = SingletonEngine<UETDSExpeditionFreightValidator>.Instance;
        }

        /// <summary>
        /// Credentials are checked before the expedition, so bad credentials hide any expedition
        /// errors; two credential errors "A" and "B" come back as "A, B".
        /// </summary>
        public AddNewExpeditionResult AddNewUETDSExpedition(UETDSCredentials credentials, UETDSExpedition newExpedition, bool forLive = false)
        {
            var credentialValidatorResult = _credentialValidator.Validate(credentials);

            if (!credentialValidatorResult.IsValid)
            {
                return new AddNewExpeditionResult
                {
                    ResultMessage = string.Join(", ", credentialValidatorResult.Errors.Select(x => x.ErrorMessage).ToArray())
                };
            }

            var expeditionValidatorResult = _uetdsExpeditionValidator.Validate(newExpedition);
            if (!expeditionValidatorResult.IsValid)
            {
                return new AddNewExpeditionResult
                {
                    ResultMessage = string.Join(", ", expeditionValidatorResult.Errors.Select(x => x.ErrorMessage).ToArray())
                };
            }

            return AddNewExpedition(credentials, newExpedition, forLive);
        }

        /// <summary>
        /// This method checks only the freights and leaves the credentials unchecked.
        /// </summary>
        public AddNewExpeditionFreightResult AddNewUETDSExpeditionFreight(UETDSCredentials credentials, long expeditionId, IList<UETDSFreight> newExpeditionFreights, bool forLive = false)
        {
            ValidationResult expeditionFreightValidatorResult = null;

            // Stops at the first invalid freight, so the message lists only that freight's errors
            // and later freights go unvalidated. An empty list skips the loop and goes straight to
            // the base call. A null list makes foreach throw a NullReferenceException.
            foreach (var newExpeditionFreight in newExpeditionFreights)
            {
                expeditionFreightValidatorResult = _uetdsExpeditionFreightValidator.Validate(newExpeditionFreight);
                if (!expeditionFreightValidatorResult.IsValid)
                {
                    return new AddNewExpeditionFreightResult
                    {
                        ResultMessage = string.Join(", ", expeditionFreightValidatorResult.Errors.Select(x => x.ErrorMessage).ToArray())
                    };
                }
            }

            // On this path the result's UETDSFreightResults list starts empty, because the
            // constructor creates it.
            return AddNewExpeditionFreight(credentials, expeditionId, newExpeditionFreights, forLive);
        }

        /// <summary>
        /// systemExpeditionId is passed through unchecked; only the credentials and the reason are
        /// validated.
        /// </summary>
        public RejectExpeditionResult RejectExpedition(UETDSCredentials credentials, long systemExpeditionId, string reasonTypeId, bool forLive = false)
        {
            var credentialValidatorResult = _credentialValidator.Validate(credentials);
            if (!credentialValidatorResult.IsValid)
            {
                return new RejectExpeditionResult
                {
                    ResultMessage = string.Join(", ", credentialValidatorResult.Errors.Select(x => x.ErrorMessage).ToArray())
                };
            }

            // A null, empty or whitespace-only reason fails here with the template message
            // formatted with the rejection field name.
            if (string.IsNullOrWhiteSpace(reasonTypeId))
            {
                return new RejectExpeditionResult
                {
                    ResultMessage = string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.RejectionTypeId)
                };
            }

            return RejectUETDSExpedition(credentials, systemExpeditionId, reasonTypeId, forLive);
        }

        /// <summary>
        /// Returns null, not an error result, when either value is null, empty or whitespace, so
        /// callers must check for null before using the result.
        /// </summary>
        public UETDSCredentials CreateUETDSCredentials(string username, string password)
        {
            if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
            {
                return null;
            }

            // A fresh object is built for each call.
            var innerCredentials = new UETDSCredentials();

            innerCredentials.Username = username;
            innerCredentials.Password = password;

            return innerCredentials;
        }

        /// <summary>
        /// Passes straight to the base class with no credential validation at this level.
        /// </summary>
        public string ServisTesti(UETDSCredentials credentials, bool forLive = false)
        {
            return ServisTestiResult(credentials, forLive);
        }
    }
}
