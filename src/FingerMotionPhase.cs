/// <summary>
/// Starts with None, so a default value means no motion event has happened.
/// </summary>
public enum FingerMotionPhase {
    
  /// <summary>
  /// No event has occurred.
  /// </summary>
  None,
    
  /// <summary>
  /// A motion start event has occurred.
  /// </summary>
  Started,

  /// <summary>
  /// The player is still performing a motion.
  /// </summary>
  Updated,

  /// <summary>
  /// A motion end event has occurred.
  /// </summary>
  Ended

};
