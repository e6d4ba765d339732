/*
 * Checks whether the device is in the EEA region through EasyMobile and hands the answer to the
 * privacy check. CheckWithCustomMethodList starts the check, and CheckEEARegionCallback receives
 * the result. The callback stores it in the shared IsEEARegionReady flag and forwards it to
 * PrivacyCheck.
 */
using UnityEngine;
using EasyMobile;
using System.Collections.Generic;

public static class ExampleEEARegionDetector
{
    #region Region
    public static bool	IsEEARegionReady;
	#endregion

	#region Region
	/// <summary>
	/// Only the branch that includes the Locale method runs, because isDebugEnabled is fixed at
	/// false. Both branches pass the same callback.
	/// </summary>
	public static void CheckWithCustomMethodList()
	{
		var isDebugEnabled = false;

		if(isDebugEnabled)
		{
			var methods = new List<EEARegionValidationMethods>()
			{
				EEARegionValidationMethods.Telephony,
				EEARegionValidationMethods.GoogleService,
                EEARegionValidationMethods.Timezone,
            };

			EEARegionValidator.ValidateEEARegionStatus(CheckEEARegionCallback, methods);
		}
		else
		{
			var methods = new List<EEARegionValidationMethods>()
			{
				EEARegionValidationMethods.Telephony,
				EEARegionValidationMethods.GoogleService,
				EEARegionValidationMethods.Locale,
				EEARegionValidationMethods.Timezone,
			};

			EEARegionValidator.ValidateEEARegionStatus(CheckEEARegionCallback, methods);
		}
	}

	/// <summary>
	/// Unknown is treated the same as NotInEEA, so the flag is true only on a definite InEEA
	/// result.
	/// </summary>
	private static void CheckEEARegionCallback(EEARegionStatus result)
	{
		if(result == EEARegionStatus.InEEA)
		{
			IsEEARegionReady = true;
			
			Debug.Log("We're    in  EEA region!: " + IsEEARegionReady);
		}
		else if(result == EEARegionStatus.NotInEEA)
		{
			IsEEARegionReady = false;
			
			Debug.Log("We're    not in  EEA region!");
		}
		else
		{
			IsEEARegionReady = false;

			Debug.Log("Result   is  Unknown:    couldn't    determine   if  we're   in  EEA region  or  not.");
		}

        // Runs on every outcome, so the privacy flow always continues after the check, with false
        // unless the result was InEEA.
        PrivacyCheck.instance.AfterRegionCheck(IsEEARegionReady);
	}
	
	#endregion
}
