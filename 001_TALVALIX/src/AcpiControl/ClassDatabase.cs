using System.Collections.Generic;

namespace TALVALIX
{
    /// <summary>The names in the setup's class file the class generator checks new names against.</summary>
    public class ClassDatabase
    {
        public readonly ClassData Data = new ClassData();

        /// <summary>The names as the class file holds them now.</summary>
        public static ClassDatabase Instance
        {
            get
            {
                var database = new ClassDatabase();
                ClassDocument document = ClassDocument.Current;
                if (document == null || document.ParseState == null)
                    return database;
                foreach (NhcCodeGenerator.ParseState.Entry entry in document.ParseState.Entries)
                {
                    var group = new ClassGroup { Name = entry.Name };
                    foreach (NhcCodeGenerator.ParseState.Member member in entry.Members)
                    {
                        var item = new ClassItem { Name = member.Name };
                        foreach (NhcCodeGenerator.ParseState.Item value in member.Items)
                            item.Values.Add(new ValueItem { Name = value.Name });
                        group.Classes.Add(item);
                    }
                    database.Data.Groups.Add(group);
                }
                return database;
            }
        }

        public class ClassData
        {
            public readonly List<ClassGroup> Groups = new List<ClassGroup>();
        }

        public class ClassGroup
        {
            public string Name;
            public readonly List<ClassItem> Classes = new List<ClassItem>();
        }

        public class ClassItem
        {
            public string Name;
            public readonly List<ValueItem> Values = new List<ValueItem>();
        }

        public class ValueItem
        {
            public string Name;
        }
    }
}
