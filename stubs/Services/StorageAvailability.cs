// Stand-in for the device's SD card check: no SD card problem is reported.
public static class StorageAvailability
{
	public static bool SDCardChecker() { return false; }
}
