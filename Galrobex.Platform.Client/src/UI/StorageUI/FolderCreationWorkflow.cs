/*
 * Puts a newly created folder row of a TreeDataGrid into edit mode on its name column once that
 * cell really exists on screen. EnsureVisibleAndEditAsync expands the node's parent on the UI
 * thread, maps the model index path to a row index, waits in WaitForCellPreparedAsync for the name
 * cell to be realized, and then calls TryBeginEdit. The wait ends on whichever comes first: an
 * immediate lookup, a CellPrepared event for the exact cell, a LayoutUpdated after which the cell
 * can be found, or a re-check after a Loaded-priority dispatcher pass. Cancelling the token ends
 * the wait with a canceled task.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Threading;
using Avalonia.VisualTree;

namespace Galrobex.Platform.UI.StorageUI
{
    /// <summary>
    /// Encapsulates the asynchronous workflow for creating a folder in a TreeDataGrid,
    /// ensuring the node is visible and its editor is ready before starting edit mode.
    /// </summary>
    internal sealed class FolderCreationWorkflow
    {
        private readonly TreeDataGrid fileViewer;
        /// <summary>
        /// Column that is waited on and edited; it is also matched against the column index carried
        /// by CellPrepared.
        /// </summary>
        private readonly int nameColumnIndex;

        public FolderCreationWorkflow(TreeDataGrid fileViewer, int nameColumnIndex)
        {
            this.fileViewer = fileViewer;
            this.nameColumnIndex = nameColumnIndex;
        }

        /// <summary>
        /// Ensures the node at modelIndexPath is expanded, scrolled into view, realized,
        /// and then starts edit on the name cell.
        /// </summary>
        public async Task EnsureVisibleAndEditAsync(HierarchicalTreeDataGridSource<FileTreeNode> source, IndexPath nodeIndexPath, CancellationToken token)
        {
            // Expand parent nodes to make the node visible (run any expansion steps on UI thread)
            await Dispatcher.UIThread.InvokeAsync(() =>
            {
                // Also checked inside the UI-thread callback, so a cancellation that arrives
                // before the callback runs skips the expansion and surfaces as
                // OperationCanceledException from the await.
                token.ThrowIfCancellationRequested();

                if (nodeIndexPath.Count > 0)
                {
                    // [..^1] drops the last element and gives the parent's path; for a node at
                    // 0,2,1 the path 0,2 is expanded.
                    source.Expand(nodeIndexPath[..^1]);
                }
            });
            // Checked again once the dispatcher call returns, since cancellation may come while
            // the expansion is queued.
            token.ThrowIfCancellationRequested();

            // Get row index using CURRENT state (after expansions)
            var rowIndex = source.Rows.ModelIndexToRowIndex(nodeIndexPath);
            // A negative value means the path has no row in the current flattened rows. The method
            // then returns normally without starting an edit.
            if (rowIndex < 0)
            {
                // Could not find row for created folder; abort editing
                return;
            }

            await WaitForCellPreparedAsync(rowIndex, nameColumnIndex, token);

            // The return value is ignored, so if the grid declines to begin editing, the method
            // still completes normally.
            fileViewer.TryBeginEdit(nameColumnIndex, rowIndex);
        }

        /// <summary>
        /// Waits until the specified cell is realized (prepared), optionally triggering BringIntoView,
        /// or throws/cancels if not available.
        /// </summary>
        private async Task WaitForCellPreparedAsync(int rowIndex, int columnIndex, CancellationToken token)
        {
            // Fast-path: already realized
            var existing = TryGetEditableCell(rowIndex, columnIndex);
            if (existing != null)
            {
                return;
            }

            // RunContinuationsAsynchronously stops the awaiting code from running inline inside
            // the CellPrepared or LayoutUpdated handler, or inside the cancellation callback, when
            // the task is completed.
            var tcs = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

            EventHandler<TreeDataGridCellEventArgs> onCellPrepared = (_, e) =>
            {
                // CellPrepared fires for every realized cell, so only the requested row and column
                // trigger a check. Even then, completion waits until TryGetEditableCell actually
                // finds the cell.
                if (e.RowIndex == rowIndex && e.ColumnIndex == columnIndex)
                {
                    TryComplete();
                }
            };

            // LayoutUpdated carries no cell information, so every layout pass simply queries the
            // grid again.
            EventHandler onLayoutUpdated = (_, _) => TryComplete();

            void TryComplete()
            {
                var cell = TryGetEditableCell(rowIndex, columnIndex);
                if (cell != null)
                {
                    // TrySetResult tolerates repeated calls from several handlers, and calls after
                    // the task was already canceled.
                    tcs.TrySetResult();
                }
            }

            fileViewer.CellPrepared += onCellPrepared;
            fileViewer.LayoutUpdated += onLayoutUpdated;

            // If the token is already canceled, Register runs the callback at once and the await
            // below throws TaskCanceledException. Disposing the registration when the method exits
            // stops a later cancellation from touching this task.
            using var registration = token.Register(() => tcs.TrySetCanceled(token));

            try
            {
                // Proactively ask the presenter to bring the row into view (materializes if virtualized)
                fileViewer.RowsPresenter?.BringIntoView(rowIndex);

                // Ensure at least one layout pass happens after UI-thread work
                await Dispatcher.UIThread.InvokeAsync(() =>
                {
                    // no-op to flush UI queue with Loaded priority
                }, DispatcherPriority.Loaded);

                // Re-check once after layout
                TryComplete();

                await tcs.Task;
            }
            finally
            {
                // Handlers are detached on success, cancellation or exception, so the grid neither
                // keeps these closures nor calls them after the wait ends.
                fileViewer.CellPrepared -= onCellPrepared;
                fileViewer.LayoutUpdated -= onLayoutUpdated;
            }
        }

        private TreeDataGridCell? TryGetEditableCell(int row, int column)
        {
            // Null while the row is not realized, for example when it is virtualized out of view.
            var tdgRow = fileViewer.TryGetRow(row);
            if (tdgRow == null)
            {
                return null;
            }

            if (tdgRow.TryGetCell(column) is not TreeDataGridCell cell)
            {
                return null;
            }

            return GetEditableCell(cell);
        }

        private static TreeDataGridCell? GetEditableCell(TreeDataGridCell cell)
        {
            // For cells with expanders, the editable content is typically in a nested cell; pick the first descendant cell other than the cell itself.
            if (cell is TreeDataGridExpanderCell)
            {
                // Takes the first TreeDataGridCell in visual-descendant order other than the
                // expander cell itself. If none exists yet, null is returned and the wait keeps
                // going.
                return cell
                    .GetVisualDescendants()
                    .OfType<TreeDataGridCell>()
                    .FirstOrDefault(descendant => !ReferenceEquals(descendant, cell));
            }

            return cell;
        }
    }
}
