/*
 * Fetches Part items from an Aras Innovator server over HTTP and maps each one into an
 * InnovatorPartEntity. ReadItem and ReadList both go through GetAllEntities, which logs in via
 * GetIomInstance, runs a single get query for the Part type, and hands the result to
 * ParseQueryResults. No connection or result is kept between calls, so each read opens a new
 * session and fetches the whole part list again. A failed login ends the read with a
 * SecurityException before any query runs.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Aras.IOM;

namespace InnovatorPartBdc.BdcModel1{
    public class InnovatorPartEntityService
    {
        /// <summary>
        /// Finds a part by scanning the full list and comparing Id without regard to case,
        /// returning the first match or null when nothing matches. Because it calls GetAllEntities,
        /// every single lookup costs a login and a query for all parts.
        /// </summary>
        public static InnovatorPartEntity ReadItem(string id)
        {
            foreach (var p in GetAllEntities())
            {
                if (p.Id.Equals(id, StringComparison.OrdinalIgnoreCase))
                    return p;
            }

            return null;
        }

        public static IEnumerable<InnovatorPartEntity> ReadList()
        {
            // Copies the list into an array, giving callers a fixed-size snapshot.
            return GetAllEntities().ToArray();
        }

        public static List<InnovatorPartEntity> GetAllEntities()
        {
            var aras = GetIomInstance();
            // A get action with no property criteria set, so the query asks for all Part items
            // rather than a filtered set.
            Item itmPart = aras.newItem("Part", "get");
            Item results = itmPart.apply();

            return ParseQueryResults(results);
        }

        private static Innovator GetIomInstance()
        {
            var serverUrl = "http://localhost:81/InnovatorServer/Server/InnovatorServer.aspx";
            var database = "InnovatorSolutions";
            var userName = "admin";
            // The password reaches the connection as the MD5 hash computed by Innovator.ScalcMD5,
            // not as plain text.
            var userPassword = Innovator.ScalcMD5("<password>");

            var connection = IomFactory.CreateHttpServerConnection(serverUrl, database, userName, userPassword);
            // Login reports failure through the returned item. Checking it here stops the query
            // from running without a session.
            var login = connection.Login();
            if (login.isError())
                throw new SecurityException($"The requested login failed for user {userName}.");

            return IomFactory.CreateInnovator(connection);
        }

        private static List<InnovatorPartEntity> ParseQueryResults(Item result)
        {
            var entities = new List<InnovatorPartEntity>();

            // The loop runs getItemCount times, reading each part by position.
            for (int i = 0; i < result.getItemCount(); i++)
            {
                Item itmPart = result.getItemByIndex(i);
                // Each missing property falls back to a default its parser accepts: 0 for numbers,
                // and for dates the current-culture text of DateTime.MinValue, which
                // DateTime.Parse reads back as MinValue. A value that is present but not in a
                // format the current culture parses makes decimal.Parse, int.Parse or
                // DateTime.Parse throw FormatException, which ends the whole read rather than
                // skipping that part.
                var entity = new InnovatorPartEntity
                {
                    Classification = itmPart.getProperty("classification", string.Empty),
                    ConfigId = itmPart.getProperty("config_id", string.Empty),
                    Cost = decimal.Parse(itmPart.getProperty("cost", "0")),
                    CostBasis = itmPart.getProperty("cost_basis", string.Empty),
                    CreatedById = itmPart.getProperty("created_by_id", string.Empty),
                    CreatedOn = DateTime.Parse(itmPart.getProperty("created_on", DateTime.MinValue.ToString())),
                    Css = itmPart.getProperty("css", string.Empty),
                    CurrentState = itmPart.getProperty("current_state", string.Empty),
                    Description = itmPart.getProperty("description", string.Empty),
                    EffectiveDate = DateTime.Parse(itmPart.getProperty("effective_date", DateTime.MinValue.ToString())),
                    Generation = int.Parse(itmPart.getProperty("generation", "0")),
                    Id = itmPart.getAttribute("id", string.Empty),
                    IsCurrent = itmPart.getProperty("is_current", "0") == "1",
                    IsReleased = itmPart.getProperty("is_released", "0") == "1",
                    ItemNumber = itmPart.getProperty("item_number", string.Empty),
                    KeyedName = itmPart.getProperty("keyed_name", string.Empty),
                    LockedById = itmPart.getProperty("locked_by_id", string.Empty),
                    MajorRev = itmPart.getProperty("major_rev", string.Empty),
                    MakeBuy = itmPart.getProperty("make_buy", string.Empty),
                    ManagedById = itmPart.getProperty("managed_by_id", string.Empty),
                    MinorRev = itmPart.getProperty("minor_rev", string.Empty),
                    ModifiedById = itmPart.getProperty("modified_by_id", string.Empty),
                    ModifiedOn = DateTime.Parse(itmPart.getProperty("modified_on", DateTime.MinValue.ToString())),
                    Name = itmPart.getProperty("name", string.Empty),
                    NewVersion = itmPart.getProperty("new_version", "0") == "1",
                    NotLockable = itmPart.getProperty("not_lockable", "0") == "1",
                    OwnedById = itmPart.getProperty("owned_by_id", string.Empty),
                    PartNumber = itmPart.getProperty("part_number", string.Empty),
                    PermissionId = itmPart.getProperty("permission_id", string.Empty),
                    ReleaseDate = DateTime.Parse(itmPart.getProperty("release_date", DateTime.MinValue.ToString())),
                    Revision = itmPart.getProperty("major_rev", string.Empty),
                    State = itmPart.getProperty("state", string.Empty),
                    SupersededDate = DateTime.Parse(itmPart.getProperty("superseded_date", DateTime.MinValue.ToString())),
                    Type = itmPart.getAttribute("type", string.Empty),
                    Unit = itmPart.getProperty("unit", string.Empty),
                    Weight = decimal.Parse(itmPart.getProperty("weight", "0")),
                    WeightBasis = itmPart.getProperty("weight_basis", string.Empty)
                };

                entities.Add(entity);
            }

            // Entities keep the order in which the result listed its items.
            return entities;
        }
    }
}
