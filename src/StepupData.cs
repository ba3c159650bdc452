/*
 * Eases a displayed number toward a target. set moves both the shown value and the target, stepup
 * changes only the target, and each step call closes the remaining gap by about half.
 */
using System.Numerics;

public class StepupData {
	CLong mData;
	CLong mCopyData;
	
	public StepupData() {
		mData			= new CLong(0);
		mCopyData		= new CLong(0);
	}
	
	public StepupData(int value) {
		mData			= new CLong((long)value);
		mCopyData		= new CLong((long)value);
	}

	public void release() {
		if(mData != null) {
			mData.release();
			mData			= null;
		}
		if(mCopyData != null) {
			mCopyData.release();
			mCopyData		= null;
		}
	}

	public void set(long value) {
		if(mCopyData != null && mData != null) {
			mCopyData.set(value);
			mData.set(value);
		}
	}

	public void stepup(long value) {
		if(mCopyData != null) {
			mCopyData.set(value);
		}
	}

	public void step() {
		if(mCopyData != null && mData != null) {
			int	nResult			= mCopyData.compare(mData);
			long	lValue		= (long)0;
			
			if(nResult != 0) {
				// The amount passed to mData.cal is half the gap, truncated toward zero: a gap of
				// 100 gives 50, 3 gives 1 and -5 gives -2. A gap of 1 or -1 is passed whole, so
				// the shown value can reach the target.
				lValue = (long)(mCopyData.get() - mData.get());
				if(lValue >= 2 || lValue <= -2)
					lValue /= 2;
				mData.cal(lValue);
			}
		}
	}

	public long get() {
		if(mData != null) {
			return mData.get();
		}
		return 0;
	}
}
