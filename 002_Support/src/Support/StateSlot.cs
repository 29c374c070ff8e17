/*
 * Eight numbered slots, Slot0 through Slot7, valued 0 to 7.
 */
namespace Support
{
	internal enum StateSlot
	{
		Slot0 = 0,
		Slot1,
		Slot2,
		Slot3,
		Slot4,
		Slot5,
		Slot6,
		Slot7,
	}
}
