/*
 * Three record structs carry a tree cell edit's details at start, while ending and after it ends;
 * only the ending one can be changed.
 */
namespace Galrobex.Platform.UI;

public readonly record struct TreeCellEditStartingInfo(int ColumnIndex, int NameColumnIndex, object RowModel)
{
    public int ColumnIndex { get; init; } = ColumnIndex;
    public int NameColumnIndex { get; init; } = NameColumnIndex;
    public object RowModel { get; init; } = RowModel;
}

/// <summary>
/// Not readonly, so its positional properties are settable and Result can be changed.
/// </summary>
public record struct TreeCellEditEndingInfo(int ColumnIndex, int NameColumnIndex, object RowModel, TreeCellEditEndingResult Result)
{
}

public readonly record struct TreeCellEditEndedInfo(int ColumnIndex, int NameColumnIndex, object RowModel, TreeCellEditEndResult Result);
