/// <summary>
/// Two queue orderings numbered from 1, so the default value 0 names neither.
/// </summary>
public enum AdNetworkQueueType {
	RoundRobin = 1,
	Priority = 2,
}
