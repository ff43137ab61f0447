/*
 * Base exception for the model that carries a numeric error code and a list of extra values in
 * place of a message text. Both constructors copy the params array into a new list, and a null
 * array leaves the empty list from the field initializer, so Parameters is never null.
 */
using System;
using System.Collections.Generic;

namespace FenteNor.Cafe.Model.Exceptions
{
    /// <summary>
    /// Base class for all exceptions occuring within the Cafe Model.
    /// </summary>
    public class ModelException : Exception
    {
        #region Fields

        int errorCode;
        IList<object> parameters = new List<object>();

        #endregion

        #region Constructor

        public ModelException(int errorCode, params object[] parameters)
            : base()
        {
            ErrorCode = errorCode;
            // Copying means later changes to the caller's array do not show up in Parameters.
            if (parameters != null)
                this.parameters = new List<object>(parameters);
        }

        /// <summary>
        /// Passes a null message, so Message falls back to the framework's default text.
        /// </summary>
        public ModelException(int errorCode, Exception innerException, params object[] parameters)
            : base(null, innerException)
        {
            ErrorCode = errorCode;
            if (parameters != null)
                this.parameters = new List<object>(parameters);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Has a public setter, so the code can be changed after construction.
        /// </summary>
        public int ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// Returns the live list, so callers can add or remove values after construction.
        /// </summary>
        public IList<object> Parameters
        {
            get { return parameters; }
        }

        #endregion
    }
}
