/// <summary>
/// Checkpoint roles, numbered from ChooseRace 0 to FinishLine 3.
/// </summary>
public enum CheckpointType {
	ChooseRace = 0,
	StartLine = 1,
	Checkpoint = 2,
	FinishLine = 3
}
