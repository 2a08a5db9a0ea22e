/*
 * Which way a train runs along the station order.
 */
namespace BildfplBL.Entities
{
	public enum TrainDirection
	{
		Forward,
		Backward
	}
}
