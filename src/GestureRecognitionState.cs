/// <summary>
/// Recognized is an alias of Ended, so the two compare equal and are never told apart.
/// </summary>
public enum GestureRecognitionState {
	
	/// <summary>
	/// The gesture is ready for recognition (but it hasn't started yet)
	/// </summary>
	Ready,
	
	/// <summary>
	/// The gesture recognition just started (i.e. a finger pair has just started the gesture)
	/// </summary>
	Started,
	
	/// <summary>
	/// The gesture is in progress (and has been in at least one previous phase)
	/// </summary>
	InProgress,
	
	/// <summary>
	/// The gesture recognition has just failed
	/// </summary>
	Failed,
	
	/// <summary>
	/// The gesture recognition just ended
	/// </summary>
	Ended,
	
	/// <summary>
	/// The gesture has been recognized and can no longer fail, as opposed to 
	/// Ended, the Recognized state is the same for both discrete and continuous gestures
	/// </summary>
	Recognized = Ended

};
