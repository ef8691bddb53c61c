using System;
using System.Diagnostics;
using System.Reflection;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Represents an exception that is thrown when an error occurs while logging.
/// </summary>
internal class LoggingException : Exception
{
	/// <summary>
	/// Initializes a new instance of the <see cref="LoggingException"/> class.
	/// </summary>
	/// <param name="message">The error message that explains the reason for the exception.</param>
	/// <param name="innerException">The exception that is the cause of the current exception. If not null, the inner exception is considered to be the root cause of the current exception.</param>
	public LoggingException(string message, Exception innerException) : base(message, innerException) { }

	/// <summary>
	/// Initializes a new instance of the <see cref="LoggingException"/> class.
	/// </summary>
	public LoggingException() { }

	/// <summary>
	/// Initializes a new instance of the <see cref="LoggingException"/> class with a specified error message.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	public LoggingException(string message) : base(message) { }
}

internal static class Iron
{
	/// <summary>
	/// One reporter backs every timeout, interval and package setting below, as well as the start
	/// and stop calls.
	/// </summary>
	private static readonly ExceptionReporter reporter = new ExceptionReporter();
	private static bool? loggingEnabled;
	private static bool? aiDisabled;
	private static Logger? currentLogger;
	private static IlLogger? currentExceptionLogger;

	/// <summary>
	/// Gets or sets a value indicating whether logging is enabled.
	/// </summary>
	/// <value>
	///   <c>true</c> if logging is enabled; otherwise, <c>false</c>.
	/// </value>
	public static bool LoggingEnabled
	{
		get
		{
			// The result is cached only once it resolves. While no Logger exists, IsLoggingActive
			// returns null, nothing is stored, and the next read asks again.
			if (loggingEnabled.HasValue) return loggingEnabled.Value;
			loggingEnabled = IsLoggingActive();
			if (loggingEnabled.HasValue) return loggingEnabled.Value;
			return false;
		}
		set
		{
			// The setter is ignored until a Logger exists and reports Logging. A refused value is
			// not stored, so the getter keeps its earlier answer.
			if (Logger == null)
			{
				IronSoftware.Logger.Log("You need to first add an ILogger for your Iron logs.", ConsoleColor.Yellow);
				return;
			}

			if (Logger.Logging == false)
			{
				IronSoftware.Logger.Log("Logging is disabled. Enable Logging via `IronException.LogProduction = true` and try again.", ConsoleColor.Yellow);
				return;
			}

			loggingEnabled = value;

			if (value)
			{
				IronSoftware.Logger.Log("Continue Exception Logging...", ConsoleColor.Yellow);
				reporter.StartLogging(Logger?.LogFilePath, ExceptionLogger);
			}
			else
			{
				IronSoftware.Logger.Log("Disable Exception Logging...", ConsoleColor.Yellow);
				reporter.StopLogging();
			}
		}
	}

	/// <summary>
	/// Gets or sets a value indicating whether AI access is disabled.
	/// </summary>
	/// <value>
	/// <c>true</c> if AI access is disabled; otherwise, <c>false</c>.
	/// </value>
	public static bool AIDisabled
	{
		get
		{
			if (aiDisabled.HasValue) return aiDisabled.Value;
			// Without a debugger this caches false for the life of the process, so a Logger
			// attached later no longer changes it. Only the setter can.
			aiDisabled = IsAIAccessRequired();
			if (aiDisabled.HasValue) return aiDisabled.Value;
			return false;
		}
		set
		{
			// Unlike LoggingEnabled, this setter stores the value with no Logger precondition.
			aiDisabled = value;

			if (value) IronSoftware.Logger.Log("The Iron Suite AI will no longer be used. Bratalix.ai and AI enhancements are disabled.", ConsoleColor.Yellow);
			else IronSoftware.Logger.Log("The Iron Suite AI has resumed.  Bratalix.ai and AI enhancements are enabled.", ConsoleColor.Yellow);
		}
	}

	/// <summary>
	/// Gets the logger.
	/// </summary>
	/// <value>
	/// The logger.
	/// </value>
	public static Logger? Logger
	{
		get
		{
			return currentLogger;
		}
		private set
		{
			currentLogger = value;
		}
	}

	/// <summary>
	/// Gets the exception logger.
	/// </summary>
	/// <value>
	/// The exception logger.
	/// </value>
	public static IlLogger? ExceptionLogger
	{
		get
		{
			return currentExceptionLogger;
		}
		private set
		{
			currentExceptionLogger = value;
		}
	}

	/// <summary>
	/// The error submission timeout
	/// </summary>
	public static decimal ErrorSubmissionTimeout
	{
		get { return reporter.ErrorSubmissionTimeout; }
		set { reporter.ErrorSubmissionTimeout = value; }
	}

	/// <summary>
	/// Gets or sets the timeout duration
	/// </summary>
	public static decimal Timeout
	{
		get { return reporter.Timeout; }
		set { reporter.Timeout = value; }
	}

	/// <summary>
	/// Gets or sets the value of CheckForUpdateEvery timespan
	/// </summary>
	public static TimeSpan CheckForUpdateEvery
	{
		get { return reporter.CheckForUpdateEvery; }
		set { reporter.CheckForUpdateEvery = value; }
	}

	/// <summary>
	/// The package name
	/// </summary>
	public static string ErrorPackageName
	{
		// Write-only: the stored name cannot be read back through this class.
		set => reporter.ErrorPackageName = value;
	}

	/// <summary>
	/// Passes an uncaught exception on to the exception reporter when logging is enabled.
	/// </summary>
	/// <param name="dllCallingMethodBase">The dll calling method base.</param>
	/// <param name="param">The param.</param>
	public static void RecordUncaughtException(MethodBase? dllCallingMethodBase, params object[] param)
	{
		// Reading LoggingEnabled here may resolve and cache its value.
		if (!LoggingEnabled || dllCallingMethodBase == null)
			return;

		reporter.RecordException(dllCallingMethodBase, param);
	}

	/// <summary>
	/// Sets up logging to the given file with the given exception logger, unless a logger is already set.
	/// </summary>
	/// <param name="filePath">The log file path.</param>
	/// <param name="exceptionLogger">The exception logger.</param>
	public static void RecordUncaughtException(string filePath, IlLogger exceptionLogger)
	{
		// Only the first call takes effect. Later calls, even with another file path, change
		// nothing.
		if (Logger != null) return;
		IronSoftware.Logger.Log("WARNING: Exception Capturing and Bratalix.ai Iron Support AI Analysis have been disabled due to a log file being used.", ConsoleColor.Yellow);

		// ExceptionLogger is assigned first because Logger.FromFile receives it.
		ExceptionLogger = exceptionLogger;
		// Logger must be set before LoggingEnabled and AIDisabled are read below, so that their
		// first resolution can use this logger.
		Logger = Logger.FromFile(filePath, ExceptionLogger);

		if (LoggingEnabled)
			reporter.StartLogging(filePath, exceptionLogger);

		if (AIDisabled)
			SupportLogger.Attach(filePath, exceptionLogger);
	}

	/// <summary>
	/// Gets the default for whether AI access is disabled, read from the logger while a debugger is attached.
	/// </summary>
	/// <returns>
	///   The logger's setting, <c>null</c> if there is no logger, or <c>false</c> without a debugger.
	/// </returns>
	private static bool? IsAIAccessRequired()
	{
		// Under a debugger the answer comes from the Logger, or is null while none exists.
		if (Debugger.IsAttached)
		{
			return Logger?.DisableAI;
		}

		return false;
	}

	/// <summary>
	/// Gets whether the logger is actively logging.
	/// </summary>
	/// <returns>
	///   The logger's active logging state, or <c>null</c> if there is no logger.
	/// </returns>
	private static bool? IsLoggingActive()
	{
		if (Logger == null)
			return null;

		return Logger.ActiveLogging;
	}
}
