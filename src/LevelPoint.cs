/// <summary>
/// Converts experience points to player levels. getLevelPoint prices a single level by its tens
/// band, so level 12 costs 3000*9 + 5000*(2+1) = 42000. getTotalPoint sums levels 1 through n,
/// getLevel returns the first level whose running total exceeds the points, and getPercent gives
/// the progress within that level.
/// </summary>
public class LevelPoint {
	private static float getPoint(int index, float value) {
		switch( index ) {
		case 0:  return 3000 * value;
		case 1:  return 5000 * (value+1);
		case 2:  return 10000 * (value+1);
		case 3:  return 20000 * (value+1);
		case 4:  return 40000 * (value+1);
		case 5:  return 80000 * (value+1);
		case 6:  return 160000 * (value+1);
		}
		
		return 0;
	}

	public static int getPoint() {
		return 1;
	}

	public static int getLevelPoint( int level ) {
		float point = 0f;
		int band = level / 10;
		for( int i=0; i<band; i++ ) {
			point += getPoint(i,9);
		}

		point += getPoint(band, level%10);

		return (int)point;
	}

	public static int getTotalPoint( int level ) {
		int total = 0;
		for( int i=1; level>=i; i++ ) {
			total += getLevelPoint(i);
		}
		
		return total;
	}

	public static int getLevel( float point ) {
		int level = 0;
		int total_point = 0;
		do {
			level++;
			total_point = getTotalPoint(level);
		} while( point >= total_point );
		
		return level;
	}

	public static int getPercent( int point ) {
		int percent = 0;
		int level = getLevel(point);
		int need_point = getLevelPoint(level);
		int before_point = getTotalPoint(level-1);
		
		// At 5000 points the level is 2, before_point is 3000 and need_point is 6000, so
		// (2000*100)/6000 = 33.
		int diff_point = point - before_point;

		if( need_point == 0 ) {
			percent = 0;
		} else {
			percent = (diff_point*100) / need_point;
		}

		return percent;
	}
}
