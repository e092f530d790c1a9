/*
 * Scroll view over ability entries; Awake routes the position controller's updates to
 * UpdatePosition, and UpdateData stores new data and resets the controller's count before
 * redrawing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI.Extensions;

public class AbilityMenuScrollView : FancyScrollView<AbilitySO>
{
    [SerializeField]
    ScrollPositionController scrollPositionController;

    protected override void Awake()
    {
        base.Awake();

        scrollPositionController.OnUpdatePosition
            .AddListener(UpdatePosition);
    }

    public void UpdateData(List<AbilitySO> data)
    {
        cellData[0] = data;

        scrollPositionController.SetDataCount(cellData.Count);
        UpdateContents();
    }
}
