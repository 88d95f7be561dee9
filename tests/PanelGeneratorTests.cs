/*
 * Generates every level from 1 to 10 and checks that each cell is 1 to 4, that the crystal points
 * fall in the level's range, that the bomb count matches exactly, and that
 * PanelGenerator.a_Sliders holds the matching column and row sums and bomb counts. Assembly-wide,
 * test parallelism is switched off for the shared scene.
 */
using Xunit;

// The engine is one global scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PanelGeneratorTests {
	[Fact]
	public void EachLevelKeepsItsSumBombsAndMarkers(){
		int[] _min = { 9, 9, 10, 11, 12, 13, 14, 15, 16, 17 };
		int[] _max = { 11, 11, 12, 13, 14, 15, 16, 16, 18, 19 };
		int[] _bombs = { 4, 5, 5, 6, 6, 7, 7, 8, 8, 9 };
		for(int _lvl = 1; _lvl <= 10; _lvl++){
			int[,] _nums = PanelGenerator.makeLevel(_lvl);
			int[,] _sl = PanelGenerator.a_Sliders;
			int _crystals = 0, _b = 0;
			int[] _sums = new int[10], _bs = new int[10];
			for(int i = 0; i < 5; i++){
				for(int j = 0; j < 5; j++){
					int _n = _nums[i, j];
					Assert.InRange(_n, 1, 4);
					// Slots 0 to 4 hold columns and 5 to 9 hold rows; for example, a bomb at [1,3]
					// adds to _bs[3] and _bs[6].
					if(_n == 4){ _b++; _bs[j]++; _bs[5 + i]++; continue; }
					if(_n > 1){ _crystals += _n; }
					_sums[j] += _n;
					_sums[5 + i] += _n;
				}
			}
			Assert.InRange(_crystals, _min[_lvl - 1], _max[_lvl - 1]);
			Assert.Equal(_bombs[_lvl - 1], _b);
			for(int i = 0; i < 5; i++){
				Assert.Equal(new[]{ _sums[i], _bs[i], _sums[5 + i], _bs[5 + i] }, new[]{ _sl[0, i], _sl[1, i], _sl[2, i], _sl[3, i] });
			}
		}
	}
}
