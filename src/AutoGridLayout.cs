/*
 * Grid layout that recomputes cellSize on each horizontal layout pass so the cells fill the
 * RectTransform. The fixed count is columns when m_IsColumn is set and rows otherwise. The other
 * count is derived from the child count.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[AddComponentMenu("Layout/Auto Grid Layout Group", 152)]
public class AutoGridLayout : GridLayoutGroup {

	[SerializeField] private bool m_IsColumn = false;

	public override void CalculateLayoutInputHorizontal()
	{
		base.CalculateLayoutInputHorizontal();

		float columnCount = -1;
		float rowCount = -1;
		if(m_IsColumn)
		{

			columnCount = m_Column;
			if (columnCount <= 0)
				columnCount = 1;
			// columnCount is a float, so this is real division: 7 children in 3 columns gives
			// 2.33, which rounds up to 3 rows; 0 children gives 0, which is raised to 1.
			rowCount = Mathf.CeilToInt(transform.childCount / columnCount);
			if (rowCount <= 0)
				rowCount = 1;

		}
		else
		{
			rowCount = m_Row;
			if (rowCount <= 0)
				rowCount = 1;
			columnCount = Mathf.CeilToInt(transform.childCount / rowCount);
			if (columnCount <= 0)
				columnCount = 1;
		}

		// n cells have n − 1 gaps between them, plus the outer padding.
		float yPadding = (rowCount - 1) * spacing.y + (padding.top + padding.bottom);
		float xPadding = (columnCount - 1) * spacing.x + (padding.right + padding.left);

		// For example, a width of 300 with 3 columns, spacing 10 and no padding gives (300 − 20) /
		// 3 ≈ 93.3.
		float colWidth = (rectTransform.rect.width - xPadding) / columnCount;
		float rowHeight = (rectTransform.rect.height - yPadding) / rowCount;

		Vector2 newSize = new Vector2(colWidth, rowHeight);

		cellSize = newSize;
		
	}

	[SerializeField]
	private int m_Column = 1;

	[SerializeField]
	private int m_Row = 1;
}
