/*
 * Converts validation errors into the serializable DataValidationErrorMessage form, either one at
 * a time or as a set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calcium;
using Calcium.UIModel.Validation;

namespace Galrobex.Platform.DataModel
{
    public static class DataValidationErrorExtensions
    {
        public static DataValidationErrorMessage ToMessage(this IDataValidationError dataValidationError)
        {
            return new DataValidationErrorMessage { Id = dataValidationError.Id, ErrorMessage = dataValidationError.ErrorMessage };
        }

        public static HashSet<DataValidationErrorMessage> ToMessages(this IEnumerable<IDataValidationError> dataValidationErrors)
        {
            AssertArg.IsNotNull(dataValidationErrors, nameof(dataValidationErrors));

            // The set is created only when the first error arrives; an empty input gets a new empty
            // set of its own, so adding to it changes no later result. DataValidationErrorMessage
            // does not override equality, so two errors with the same id and text stay separate
            // entries.
            HashSet<DataValidationErrorMessage>? result = null;
            foreach (var error in dataValidationErrors)
            {
                result ??= new HashSet<DataValidationErrorMessage>();
                DataValidationErrorMessage errorMessage = new DataValidationErrorMessage { Id = error.Id, ErrorMessage = error.ErrorMessage };
                result.Add(errorMessage);
            }
            return result ?? new HashSet<DataValidationErrorMessage>();
        }
    }
}
