using System;

// No store is joined: nothing is bought, so NoAds stays false.
public class BillingManager
{
	public static bool NoAds;
}
