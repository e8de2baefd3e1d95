public class read_date {
	// Whether this build shows ads on menu moves.
	public static bool dev_release = true;
}
