using UnityEngine;
using Vuforia;

/// <summary>
///     Handles AR camera initialization to ensure that camera image is not shown
/// before Vuforia has rendering data for the first time.
/// </summary>
public class ARCamInitializationHandler : MonoBehaviour
{
		#region PUBLIC_MEMBER_DATA
	
		public GameObject InitScreen;
		
		#endregion // PUBLIC_MEMBER_DATA
		
		#region MONOBEHAVIOUR_METHODS
	
		void Awake()
		{
			Debug.Log ("InitScreenDisabled");
			// Hidden on Awake, shown whenever this object is enabled, and hidden again once
			// Vuforia starts or the object is disabled. Since OnEnable follows Awake, the screen
			// shows until Vuforia starts.
			InitScreen.SetActive(false);
			VuforiaARController.Instance.RegisterVuforiaStartedCallback(OnVuforiaStarted);
		}

		void Start ()
		{
		}

		void Update ()
		{
		}

		void OnEnable()
		{
			Debug.Log ("InitScreenEnabled");
			InitScreen.SetActive (true);
		}

		void OnVuforiaStarted()
		{
			Debug.Log ("InitScreenDisabled");
			InitScreen.SetActive(false);
		}
		
		void OnDisable()
		{
			Debug.Log ("InitScreenDisabled");
			InitScreen.SetActive(false);
		}
		#endregion // MONOBEHAVIOUR_METHODS
	}
