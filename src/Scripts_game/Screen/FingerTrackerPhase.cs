public enum FingerTrackerPhase
{
	Began,
	Moving,
	Ended
}
