using System;
using System.Linq;
using LINQ2SP;
using Microsoft.SharePoint.Linq;
using Xunit;

namespace Enterprise.Tests
{
    public class Linq2SpTests
    {
        private const string Training = "http://sharepoint.example/training";

        [Fact]
        public void ExamplePrintsModulesAndInstructorCounts()
        {
            TestHost.Farm();
            Assert.Equal(new[]
            {
                "Module SharePoint Basics, Beginners, 101, instructor 1",
                "Module Business Connectivity, Developers, 201, instructor 1",
                "Module Search Administration, Administrators, 301.5, instructor 2",
                "Instructor 1: 2 module(s)",
                "Instructor 2: 1 module(s)"
            }, TestHost.Run("LINQ2SP.Example", Training));
        }

        [Fact]
        public void MovingAModuleKeepsItInExactlyOneSet()
        {
            TestHost.Farm();
            var context = new Entities(Training);
            var first = context.Instructors.Single(i => i.Id == 1);
            var second = context.Instructors.Single(i => i.Id == 2);
            var module = context.Modules.Single(m => m.Id == 1);

            module.Instructor = second;
            AssertOnlyIn(module, second, first);
            first.ModulesItem.Add(module);
            AssertOnlyIn(module, first, second);
        }

        private static void AssertOnlyIn(ModulesItem module, Instructor owner, Instructor other)
        {
            Assert.Same(owner, module.Instructor);
            Assert.Single(owner.ModulesItem, m => m == module);
            Assert.DoesNotContain(module, other.ModulesItem);
        }

        [Fact]
        public void TheFirstOriginalValueIsKeptAcrossEdits()
        {
            TestHost.Farm();
            var module = new Entities(Training).Modules.First();
            module.Audience = "Everyone";
            module.Audience = "Nobody";
            Assert.Equal("Beginners", ((ITrackOriginalValues)module).OriginalValues["Audience"]);
        }

        [Fact]
        public void RemovedContactColumnsThrow()
        {
            TestHost.Farm();
            var instructor = new Entities(Training).Instructors.First();
            Assert.Equal("Field LinkTitle was removed from content type Contact.", Assert.Throws<InvalidOperationException>(() => instructor.LastName).Message);
            Assert.Throws<InvalidOperationException>(() => instructor.Title = "Dr");
        }
    }
}
