/*
 * Holds one process-wide IBarebonesLogger behind static members, and the class itself cannot be
 * instantiated. A logger must be stored through SetLoggerInstance or the Instance setter before
 * Instance is read, or the getter throws InvalidOperationException. Both setters reject null, so
 * once set the field never returns to null.
 */
using System;

namespace Galrobex.Shell.Logging
{
    public class BarebonesLogger
    {
        /// <summary>
        /// Gets or sets the logger instance.
        /// </summary>
        public static IBarebonesLogger Instance
        {
            get
            {
                if (instance == null)
                    throw new InvalidOperationException("Create must be called before accessing the Instance.");
                else
                    return instance;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                else
                    instance = value;
            }
        }

        private static IBarebonesLogger instance;

        // prevent external instantiation
        private BarebonesLogger() { }

        /// <summary>
        /// Sets the logger instance to be used by the singleton instance.
        /// </summary>
        /// <param name="innerInstance">The logger instance to use.</param>
        /// <exception cref="ArgumentNullException">Thrown if innerInstance is null.</exception>
        public static void SetLoggerInstance(IBarebonesLogger innerInstance)
        {
            if (innerInstance == null)
                throw new ArgumentNullException(nameof(innerInstance));
            // A later call replaces the logger, and any code that reads Instance after that gets
            // the new one.
            instance = innerInstance;
        }
    }
}
