/*
 * Shows rows of characters in a FancyScrollView. Awake routes the controller's position updates to
 * UpdatePosition. UpdateData replaces the rows, sets the controller's count to the number of rows,
 * and redraws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class CharacterSelectScrollView : FancyScrollView<Character>
{
    [SerializeField]
    ScrollPositionController scrollPositionController = default;

    protected override void Awake()
    {
        base.Awake();
        scrollPositionController.OnUpdatePosition.AddListener(UpdatePosition);
    }

    public void UpdateData(List<List<Character>> data)
    {
        cellData = data;

        scrollPositionController.SetDataCount(cellData.Count);
        UpdateContents();
    }
}
