// A plain stand-in for the Cardboard viewer's SDK (a device this machine lacks): Triggered is true
// in the one frame in which the viewer's trigger is pulled, and the host sets it.
public class Cardboard {

	public static Cardboard SDK = new Cardboard();

	public bool Triggered;
}
