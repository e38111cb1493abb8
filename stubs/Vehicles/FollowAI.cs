// Stand-in for a vehicle package's AI driver: a plain behaviour the game switches on and off; it
// does no driving.
using UnityEngine;

public class FollowAI : MonoBehaviour
{
}
