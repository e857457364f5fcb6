/*
 * Builds two screen descriptions as key/value maps and prints the Lua config that DxUtils
 * generates from them. It then writes one view script per screen into the directory given as the
 * first argument, reporting for each whether the file was written or already existed.
 */
using System;
using System.Collections.Generic;

namespace CYLEREL
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var taskList = new List<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "viewName", "loginPanel" }, { "layerType", "UI" }, { "viewType", "FULL" }, { "preload", "true" } },
                new Dictionary<string, string> { { "viewName", "shopPanel" }, { "layerType", "POPUP" }, { "preload", "NONE" }, { "toViewDir", "shop" } },
            };
            Console.WriteLine(DxUtils.CreateLuaConfig(taskList, "VIEW={viewDefs}"));
            foreach (var item in taskList)
            {
                // Each {viewName} in the template becomes the raw name. The tests expect the file
                // to be named after the capitalized name, for example loginPanel gives
                // LoginPanelView.lua.
                bool created = DxUtils.CreateViewFiles(args[0], item["viewName"], "local {viewName} = class(\"{viewName}\")\nreturn {viewName}\n");
                Console.WriteLine(item["viewName"] + ": " + (created ? "view file written" : "view file already exists"));
            }
        }
    }
}
