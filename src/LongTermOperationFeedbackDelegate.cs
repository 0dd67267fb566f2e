namespace WELRODOR.Utils {
	// Declaration
	public delegate void LongTermOperationFeedbackDelegate(
		object sender,
		bool finished,
		int nCurrentPercentage,
		string sCurrentLabel,
		object result);
}
