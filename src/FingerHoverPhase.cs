public enum FingerHoverPhase {
	
	/// <summary>
	/// No hovering enter or exit event occurred
	/// </summary>
	None,
	
	/// <summary>
	/// A hovering enter event occurred
	/// </summary>
	Enter,
	
	/// <summary>
	/// A hovering exit event occurred
	/// </summary>
	Exit
    
};
