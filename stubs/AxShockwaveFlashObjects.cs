/*
 * Stand-in for the Flash Player ActiveX control's interop, which cannot be had here: a blank
 * control; nothing is played.
 */
namespace AxShockwaveFlashObjects
{
	public class AxShockwaveFlash : System.Windows.Forms.Control
	{
	}
}
