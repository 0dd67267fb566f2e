/*
 * Declares five severity levels and a sink for log messages, exceptions and progress given as a
 * value out of max.
 */
using System;

namespace WELRODOR.Utils {

	public enum Severity {
		Debug,
		Info,
		Warn,
		Error,
		Fatal
	}

	public interface ILoggingDelegator {
		void Log(Severity severity, string msg);
		void Log(Severity severity, string msg, Exception exc);

		void Progress(string msg, int value, int max);
	}
}
