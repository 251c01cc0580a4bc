/*
 * Plain data for one quest: name, icon path, target (mInitialValue), progress (mValue),
 * description, tag, active flag, diamond amount and reward state.
 */
using UnityEngine;
public class Property
{	
	public int id;
	public string mImage;
	public string mName;
	public int mValue;
	public string mDescription;
	public int mActivationValue;
	public int mInitialValue;
	public bool mIsActive;
	public string mtag;
	public int mlevel;
	public int mDiaMon;
	public int mReward;

	public Property( string theName,string theImage, int theInitialValue,string theDescription,
	                 int theActivationValue,string theTags,bool theIsActive,int theDiamon,int theReward )
	{
		mName=theName;
		mImage = theImage;
		mDescription=theDescription;
		mActivationValue = theActivationValue;
		mInitialValue=theInitialValue;
		mIsActive=theIsActive;
		mReward = theReward;
		mtag = theTags;
		mDiaMon=theDiamon;
		// Progress starts from the activation value, so the 0 that Achieve passes starts each
		// quest at zero.
		mValue=theActivationValue;

	}


}
