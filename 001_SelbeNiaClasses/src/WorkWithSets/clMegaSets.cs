using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace SelbeNia.Classes.WorkWithSets
{
    /// <summary>
    /// Holds all named machine sets; each set is one file under CommonApplicationData\RITASets,
    /// file name = set name, one machine per line.
    /// </summary>
    public class clMegaSets
    {
        public List<clSets> Sets = new List<clSets>();

        public clMegaSets()
        {

            //Path of folder
            var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RITASets");

            //Addition folder-check
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
        }

        /// <summary>
        /// Appends to Sets without clearing it, so a second call duplicates every set.
        /// </summary>
        public bool Read()
        {
            //Path of folder
            var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RITASets");

            var dirInfo = new DirectoryInfo(folderPath);




            if(!dirInfo.Exists)
            {
                return true;
            }

            var Files = dirInfo.GetFiles();

            for (int i = 0; i <  Files.Count(); i++)
            {
                clSets collection = new clSets();

                //To set its name
                collection.Name = Files[i].Name;

                //To reade computers
                foreach (var comp in File.ReadLines(Files[i].FullName))
                {
                    // Blank lines are skipped; other lines are kept exactly, including surrounding
                    // spaces.
                    if(comp != string.Empty)
                    {
                        collection.Computers.Add(comp);
                    }
                }

                Sets.Add(collection);
            }




            return true;
        }


        public List<string> getSetsName()
        {
            return Sets.Select(x => x.Name).ToList();
        }

        /// <summary>
        /// The file is deleted before the in-memory list is changed, so a failed delete leaves Sets
        /// untouched.
        /// </summary>
        internal bool Remove(string strCollectionName)
        {
            try
            {

                //Path of folder
                var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RITASets");

                //Path of collection-file
                var filePath = Path.Combine(folderPath, strCollectionName);

                File.Delete(filePath);


            }
            catch (Exception)
            {


                return false;
            }
            // Deleting a file that is not there does not throw, so an unknown name still returns
            // true.
            Sets = Sets.Where(x => x.Name != strCollectionName).ToList();
            return true;
        }

        public List<string> getSetsNameWithCount()
        {
            var output = new List<string>();
            // Each entry looks like "Servers(12)" for set "Servers" with 12 machines.
            output.AddRange(Sets.Select(x => x.Name + "(" + x.Computers.Count().ToString() + ")").ToList());
            return output;
        }

        internal bool Edit(string strOldCollectionName, string strCollectionName)
        {
            try
            {

                var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RITASets");

                //Path of collection-file
                var filePath = Path.Combine(folderPath, strCollectionName);

                //Path of collection-file
                var oldFilePath = Path.Combine(folderPath, strOldCollectionName);

                // File.Move throws if the new name already exists, which returns false and leaves
                // the old name in place.
                File.Move(oldFilePath, filePath);


            }
            catch (Exception)
            {


                return false;
            }




            //Set new name
            var set = Sets.Where(x => x.Name == strOldCollectionName).First();
            // First() throws if no set in memory has the old name, even though the file was
            // already renamed.
            set.Name = strCollectionName;
            return true;
        }

        internal bool Add(string strCollectionName)
        {
            try
            {

                //Path of folder
                var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RITASets");
                
                //Path of collection-file
                var filePath = Path.Combine(folderPath, strCollectionName);

                // File.Create overwrites an existing file with an empty one, so re-adding a name
                // empties that set's file.
                FileStream fs = File.Create(filePath);
                fs.Close();

                
            }
            catch (Exception)
            {


                return false;
            }


            clSets set = new clSets();
            
            set.Name = strCollectionName;
            Sets.Add(set);

            return true;
        }

        /// <summary>
        /// A machine belongs to at most one set: it is first removed from every set, then added to
        /// the target.
        /// </summary>
        public void AddToSet(string NameOfSet, List<string> CompList)
        {
            //Удаляем фикс для переноса с одного набора в другой
            for (int i = 0; i < Sets.Count; i++)
            {
                for (int j =  Sets[i].Computers.Count - 1; j >= 0; j--)
                {
                    if (CompList.Contains(Sets[i].Computers[j]))
                    {
                        Sets[i].Computers.RemoveAt(j);
                    }
                }
            }


            var lst = Sets.Where(x => x.Name == NameOfSet);
            
            // If the target set is unknown the machines are only removed from their sets, and that
            // removal is still saved.
            if(lst.Any())
            {
                var set = lst.ToList().First();
                set.Computers.AddRange(CompList);
            }


            Save();


        }


        private void Save()
        {

            //Path of folder
            var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RITASets");

            
            for (int i = 0; i < Sets.Count; i++)
            {
                //Path of collection-file
                var filePath = Path.Combine(folderPath, Sets[i].Name);
                
                // Rewrites every set file, not only the changed ones.
                File.WriteAllLines(filePath, Sets[i].Computers);
            }
        }

        public string GetNameOfSetByComputerName(string ComputerName)
        {
            var lst = Sets.Where(x => x.Computers.Contains(ComputerName));
            if (lst.Any())
            {
                // If a machine is in several sets, the first in Sets order wins.
                return lst.ToList().Select(x => x.Name).First();

            }
            else
            {
                return clStatic.UndefinedSetName;
            }


        }

        public void RefreshGrid(DataGridView dgv)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {                

                DataTable table = (DataTable)dgv.DataSource;
                // Assumes grid row i matches DataTable row i, which holds only while the grid is
                // neither sorted nor filtered.
                table.Rows[i].SetField("SetColumn", GetNameOfSetByComputerName(dgv.Rows[i].Cells["ComputerName"].Value.ToString()));
            }
        }
    }
}
