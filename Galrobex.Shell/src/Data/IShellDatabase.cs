/*
 * Stores and loads records in the local SQLite database; every public operation first runs a
 * one-time setup that enables foreign key enforcement and creates the StorageSetting table. Saves
 * pick update or insert from each object's ExistsInDatabase flag and commit after writing. Loading
 * descendants walks properties marked with ChildrenAttribute, finds the child table column whose
 * foreign key references the parent's table, queries rows matching the parent id and adds them to
 * the parent's collection. It then recurses into children that are database objects, caching child
 * properties per type and tracking visited type and id pairs to stop cycles.
 */
using System.Collections;
using System.Diagnostics;
using Calcium.Reflection;
using Lanrabex.Data;
using Lanrabex.SettingsModel;
using SQLite;

namespace Galrobex.Shell.Data;

internal interface IShellDatabase
{
    /// <summary>
    /// Once the first call has run, later calls return at once.
    /// </summary>
    void Init();

    /// <summary>
    /// Flush any remaining database operations and call Init().
    /// </summary>
    /// <returns>An awaitable task.</returns>
    Task EnsureInitializedAsync();

    /// <summary>
    /// Save an item to the database.
    /// </summary>
    /// <param name="databaseObject">The database object to save.</param>
    /// <returns>An awaitable task.</returns>
    Task SaveAsync(IDatabaseObject databaseObject);

    /// <summary>
    /// Delete all records of the specified type.
    /// </summary>
    /// <typeparam name="T">The type of records to delete.</typeparam>
    /// <returns>An awaitable task.</returns>
    Task DeleteAllAsync<T>();

    /// <summary>
    /// Delete the specified database object.
    /// </summary>
    /// <param name="databaseObject">The database object to delete.</param>
    /// <returns>An awaitable task.</returns>
    Task DeleteAsync(object databaseObject);

    /// <summary>
    /// Load all objects of the specified type from the database.
    /// </summary>
    /// <typeparam name="T">The type of objects to select from the database.</typeparam>
    /// <param name="filterFunc">Optional filter to apply to the select.</param>
    /// <returns>An awaitable task returning matching objects from the database.</returns>
    Task<List<T>> SelectAsync<T>(Func<T, bool>? filterFunc = null) where T : new();

    /// <summary>
    /// Load the database object with the specified Id.
    /// </summary>
    /// <typeparam name="T">The type of object to select from the database.</typeparam>
    /// <param name="id">The Id of the object to select.</param>
    /// <returns>An awaitable task returning a matching object from the database or null.</returns>
    Task<T> SelectAsync<T>(object id) where T : new();

    /// <summary>
    /// Execute a query and return all results.
    /// </summary>
    /// <typeparam name="T">The type of objects to select from the database.</typeparam>
    /// <param name="query">The SQL query to execute on the database.</param>
    /// <param name="args">Any parameters required to execute the query.</param>
    /// <returns>An awaitable task returning a list of mathcing records.</returns>
    Task<List<T>> QueryAsync<T>(string query, params object[] args) where T : new();

    /// <summary>
    /// Save all and delete orphaned records of type TItem.
    /// </summary>
    /// <typeparam name="TItem">The type of objects to save.</typeparam>
    /// <param name="items">The items to save.</param>
    /// <returns>An awaitable task.</returns>
    Task SaveAndDeleteExistingAsync<TItem>(IEnumerable<TItem> items) where TItem : IDatabaseObject;

    /// <summary>
    /// Load an object and all its child objects defined from the database.
    /// </summary>
    /// <typeparam name="T">The type of object to select from the database.</typeparam>
    /// <param name="id">The id of the object to select.</param>
    /// <returns>An awaitable task returning a matching object from the database or null.</returns>
    Task<T> SelectSelfAndDescendantsAsync<T>(long id) where T : new();

    /// <summary>
    /// Selects all items of a specific type from the database based on a foreign key reference.
    /// </summary>
    /// <typeparam name="T">The type of objects to select from the database.</typeparam>
    /// <param name="parentObject">The parent object of the items to select.</param>
    /// <param name="parentId">The ID of the parent object to select the items of.</param>
    /// <param name="alsoPopulateChildren">Whether to also populate the children of all children found in the database.</param>
    /// <returns>An awaitable task returning an object of specified type or null.</returns>
    Task PopulateWithChildrenAsync<T>(T parentObject, int parentId, bool alsoPopulateChildren = true);
}

/// <summary>
/// Provides methods to connect to and interact with the application database.
/// </summary>
internal class ShellDatabase : IShellDatabase
{
    /// <summary>
    /// Volatile so a flag set on one thread is read fresh on another, letting Init return early
    /// without taking a lock.
    /// </summary>
    private volatile bool initialized;
    /// <summary>
    /// Per parent type, the child collections found through ChildrenAttribute; filled the first
    /// time that type is populated and reused afterwards.
    /// </summary>
    private readonly Dictionary<Type, List<ForeignChild>> childrenDictionary = new();
    /// <summary>
    /// Backing field for ReflectionCache; read it through the property so the resolve happens on
    /// first use.
    /// </summary>
    private IReflectionCache? reflectionCache_UseProperty;


    /// <summary>
    /// Initialize the database.
    /// </summary>
    public void Init()
    {
        if (this.initialized)
        {
            return;
        }

        try
        {
            if (!this.initialized)
            {
                this.initialized = true;
                var db = SqlLiteConnectionPool.Instance.GetConnection();
                var cmd = new SQLiteCommand(db) { CommandText = "PRAGMA foreign_keys=ON" };
                cmd.ExecuteNonQuery();
                _ = new StorageSetting();
                // Creates the StorageSetting table when it is not there yet.
                _ = db.CreateTable<StorageSetting>();
                db.Commit();
            }
        }
        catch (Exception)
        {
            // In debug setups this breaks into an attached debugger, then rethrows so the caller
            // still sees the failure.
            if (DeploymentConfigForShell.DebugBreakEnabled && (Debugger.IsAttached == true))
            {
                Debugger.Break();
            }

            throw;
        }
    }

    /// <inheritdoc />
    public async Task EnsureInitializedAsync()
    {
        this.Init();
    }

    /// <inheritdoc />
    public async Task SaveAsync(IDatabaseObject databaseObject)
    {
        databaseObject.AssertArgNotNull(nameof(databaseObject));

        await this.EnsureInitializedAsync().ConfigureAwait(false);

        using var db = SqlLiteConnectionPool.Instance.GetConnection();

        // ExistsInDatabase alone decides between UPDATE and INSERT; an object flagged as existing
        // that has no matching row updates nothing and is not inserted.
        if (databaseObject.ExistsInDatabase)
        {
            _ = db.Update(databaseObject);
        }
        else
        {
            _ = db.Insert(databaseObject);
        }

        db.Commit();
    }

    /// <inheritdoc />
    public async Task DeleteAllAsync<T>()
    {
        await this.EnsureInitializedAsync().ConfigureAwait(false);

        using var db = SqlLiteConnectionPool.Instance.GetConnection();

        _ = db.DeleteAll<T>();

        db.Commit();
    }

    /// <inheritdoc />
    public async Task DeleteAsync(object databaseObject)
    {
        await this.EnsureInitializedAsync().ConfigureAwait(false);

        using var db = SqlLiteConnectionPool.Instance.GetConnection();

        _ = db.Delete(databaseObject);

        db.Commit();
    }

    /// <summary>
    /// Explicit interface implementation, so this overload is reachable only through an
    /// IShellDatabase reference, not on ShellDatabase itself.
    /// </summary>
    async Task<List<T>> IShellDatabase.SelectAsync<T>(Func<T, bool>? filterFunc)
    {
        await this.EnsureInitializedAsync().ConfigureAwait(false);

        using var db = SqlLiteConnectionPool.Instance.GetConnection();

        List<T> items;
        if (filterFunc == null)
        {
            items = [.. db.Table<T>()];
        }
        else
        {
            items = [.. db.Table<T>().AsEnumerable().Where(filterFunc)];
        }

        return items;
    }

    /// <inheritdoc />
    public async Task<T> SelectAsync<T>(object id) where T : new()
    {
        await this.EnsureInitializedAsync().ConfigureAwait(false);

        using var db = SqlLiteConnectionPool.Instance.GetConnection();

        // Find gives null when no row has that primary key; the null-forgiving operator only
        // quiets the compiler, so callers can still receive null.
        return db.Find<T>(id)!;
    }

    /// <inheritdoc />
    public async Task<List<T>> QueryAsync<T>(string query, params object[] args) where T : new()
    {
        query.AssertArgNotNull(nameof(query));

        await this.EnsureInitializedAsync().ConfigureAwait(false);

        using var db = SqlLiteConnectionPool.Instance.GetConnection();

        // The args bind, in order, to the ? placeholders in the query.
        return db.Query<T>(query, args);
    }

    /// <inheritdoc />
    public async Task SaveAndDeleteExistingAsync<TItem>(IEnumerable<TItem> items) where TItem : IDatabaseObject
    {
        await this.EnsureInitializedAsync().ConfigureAwait(false);

        using var db = SqlLiteConnectionPool.Instance.GetConnection();

        var mapping = db.GetMapping<TItem>();
        // The primary key column of TItem's mapped table decides which rows the delete below
        // keeps.
        var pkColumnName = mapping.PK.Name;

        // Remove all deleted selected items
        var idExpression = DatabaseUtility.GetIdInExpression<TItem>(items, x => x.DatabaseId) ?? "";

        // Deletes every row whose key is not a positive DatabaseId among items. New items with id
        // 0 are not listed, and if no item has a positive id SQLite treats the empty list as
        // excluding nothing, so the table is cleared. With items 4 and 9 plus one new item, all
        // rows except 4 and 9 are deleted, then the new item is inserted.
        db.CreateCommand($"DELETE FROM {mapping.TableName} WHERE {pkColumnName} NOT IN ({idExpression})").ExecuteNonQuery();

        // Update or insert all items
        foreach (var item in items)
        {
            // items is enumerated a second time here, after the delete has run.
            if (item.ExistsInDatabase)
            {
                _ = db.Update(item);
            }
            else
            {
                _ = db.Insert(item);
            }
        }

        db.Commit();
    }

    /// <inheritdoc />
    public async Task<T> SelectSelfAndDescendantsAsync<T>(long id) where T : new()
    {
        // A missing parent throws RecordNotFoundException rather than returning null, so the
        // returned object is never null.
        var parentObject = await this.SelectAsync<T>(id) ?? throw new RecordNotFoundException(typeof(T), id);

        // Passing alsoPopulateChildren as true loads the whole descendant tree, not only direct
        // children.
        await this.PopulateWithChildrenAsync(parentObject, (int)id, alsoPopulateChildren: true);

        return parentObject;
    }

    /// <inheritdoc />
    public async Task PopulateWithChildrenAsync<T>(T parentObject, int parentId, bool alsoPopulateChildren = true)
    {
        await this.EnsureInitializedAsync();

        using var db = SqlLiteConnectionPool.Instance.GetConnection();

        // Keep track of every item populated by parentId and parentType.
        // This prevents stack overflow exceptions from circular references.
        HashSet<Tuple<Type, int>>? recursionTracker = null;
        // With false the tracker stays null, which the private overload reads as fill direct
        // children only and do not recurse.
        if (alsoPopulateChildren)
        {
            recursionTracker = [];
        }

        await this.PopulateWithChildrenAsync(db, parentObject, parentId, tracker: recursionTracker);
    }

    /// <summary>
    /// Unlike the public overload, this one always passes a fresh tracker, so it always recurses.
    /// </summary>
    private async Task PopulateWithChildrenAsync<T>(SQLiteConnection db, T parentObject, int parentId)
    {
        await this.PopulateWithChildrenAsync(db, parentObject, parentId, tracker: []);
    }

    #region decoupled drivers

    /// <summary>
    /// Resolved on first use and kept in the backing field; later reads return the same instance.
    /// </summary>
    private IReflectionCache ReflectionCache => this.reflectionCache_UseProperty ??= Dependency.Resolve<IReflectionCache>();

    /// <summary>
    /// Pairs a child element type with a callback that adds one loaded child to the parent's
    /// collection property.
    /// </summary>
    private class ForeignChild(Type childType, Action<object, object> addItemAction)
    {
        public Type ChildType { get; } = childType;
        public Action<object, object> AddItemAction { get; } = addItemAction;
    }

    private async Task PopulateWithChildrenAsync<T>(SQLiteConnection db, T parentObject, int parentId, HashSet<Tuple<Type, int>>? tracker)
    {
        // typeof(T) is the static type, which the property cache and tracker key on, while the
        // table lookup below uses the parent's runtime type.
        await this.PopulateWithChildrenAsync(db, typeof(T), parentObject!, parentId, tracker);
    }

    private async Task PopulateWithChildrenAsync(SQLiteConnection db, Type parentType, object parentObject, int parentId, HashSet<Tuple<Type, int>>? tracker)
    {
        var alsoPopulateChildren = false;
        if (tracker != null)
        {
            // Set alsoPopulateChildren to true so we recursively find/fetch any descendants of this item
            alsoPopulateChildren = true;

            // recursionTracker prevents us from populating the same item over and over again. This fixes circular references.
            var parentTypeIdKey = new Tuple<Type, int>(parentType, parentId);
            if (tracker.Contains(parentTypeIdKey))
            {
                // Already populated this parent, return immediately to prevent stack overflow
                return;
            }
            else
            {
                // Mark this parent type as already populated to prevent stack overflow
                tracker.Add(parentTypeIdKey);
            }
        }

        // Get cached list of child types and properties, or populate the list of those if they aren't already populated.
        if (!this.childrenDictionary.TryGetValue(parentType, out var childrenList))
        {
            childrenList = [];
            this.childrenDictionary[parentType] = childrenList;

            // Finds parentType's properties carrying ChildrenAttribute; each becomes one
            // ForeignChild entry in the cached list.
            var childrenProperties = this.ReflectionCache.GetPropertyAttributesForClass(parentType, typeof(ChildrenAttribute), true);

            foreach (var childPropertyWithAttribute in childrenProperties)
            {
                var childrenAttr = (ChildrenAttribute)childPropertyWithAttribute.Attribute;

                Type childType;

                // An explicit ChildType on the attribute wins; otherwise the first generic
                // argument of the property type is used, so List<Line> yields Line.
                if (childrenAttr.ChildType != null)
                {
                    childType = childrenAttr.ChildType;
                }
                else
                {
                    var genericArgs = childPropertyWithAttribute.PropertyInfo.PropertyType.GetGenericArguments();

                    // A non-generic property with no explicit ChildType gives no way to name its
                    // child type, so this throws.
                    if (genericArgs.Length < 1)
                    {
                        throw new Exception("Unable to determine child type from ChildrenAttribute on property " + childPropertyWithAttribute.PropertyInfo.Name + " of class " + parentType);
                    }

                    childType = genericArgs[0];
                }

                // The getter is invoked on every call, so the callback adds to whatever collection
                // the property holds at that moment.
                var parentPropertyGetFunc = (object o) => childPropertyWithAttribute.PropertyInfo.GetGetMethod()!.Invoke(o, null);

                // Create a callback here, so we don't need to use reflection later.
                var addChildItemCallback = (object parent, object listObject) =>
                {
                    // The property must already hold a non-null collection implementing IList; the
                    // loader adds to it but never creates it.
                    var list = (IList)parentPropertyGetFunc(parent)!;
                    list.Add(listObject);
                };

                var foreignChildItem = new ForeignChild(
                    childType,
                    addChildItemCallback
                    );

                childrenList.Add(foreignChildItem);
            }
        }

        // Get the table containing the parent object (will be used to match with child tables' foreign keys).
        var parentTableMapping = db.GetMapping(parentObject!.GetType());
        // Child columns are matched by the table their foreign key references, so this parent
        // table name is what each is compared with.
        var parentTable = parentTableMapping.TableName;

        // Check each child type to see if it has a column matching the ID of this parent.
        foreach (var child in childrenList)
        {
            var childTableMapping = db.GetMapping(child.ChildType);

            // check each child table column to see if it's a foreign key matching the parent table name and get the name of that column
            string? foreignKeyMatch = null;
            // Only the first column referencing the parent table is used; a child type with no
            // such column is skipped, leaving its collection untouched.
            foreach (var childTableColumn in childTableMapping.Columns)
            {
                if (childTableColumn.ForeignKeyReference is { } fkReference)
                {
                    if (fkReference.TableName == parentTable)
                    {
                        foreignKeyMatch = childTableColumn.Name;
                        break;
                    }
                }
            }

            // The query is mapped through the child table mapping so rows come back as child
            // objects, with parentId bound to the ? placeholder.
            if (foreignKeyMatch != null)
            {
                // Select child objects where the foreign key column equals the parent Id.
                var foundItems = db.Query(childTableMapping, $"SELECT * FROM {childTableMapping.TableName} WHERE {foreignKeyMatch} = ?", parentId);

                var addToItemAction = child.AddItemAction;

                foreach (var item in foundItems)
                {
                    // Each child is added to the parent before its own children are loaded, so the
                    // tree fills depth-first.
                    addToItemAction(parentObject, item);

                    // Recursion happens only with a tracker and only for children implementing
                    // IDatabaseObject, using the child's DatabaseId as the next parent id.
                    if (alsoPopulateChildren)
                    {
                        // If the created item is a database object, try to populate its children (and that item's children, recursively).
                        if (item is IDatabaseObject childDatabaseObject)
                        {
                            await this.PopulateWithChildrenAsync(db, child.ChildType, item, childDatabaseObject.DatabaseId, tracker);
                        }
                    }
                }
            }
        }
    }

    #endregion

}
