using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ActionTests : Play
{
    static int Count(string name) { return Host.Objects.Count(o => o.name == name); }

    [Fact]
    public void OpponentsWaitFrozenAtTheGridGoAtTheStartAndArrivalsAreCountedSlowedAndRankThePlayer()
    {
        Load(1, () =>
        {
            var manager = Scenes.Add<AICarsManager>("AICarsManager");
            manager.Track = Scenes.Obj("Track", null, false);
            manager.SpawnParent = Scenes.Obj("SpawnParent");
            manager.AICars = new GameObject[2];
            manager.VechiclesPositions = new Transform[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject car = manager.AICars[i] = Scenes.Obj("AICar" + i, manager.SpawnParent, false);
                car.AddComponent<Rigidbody>();
                car.AddComponent<FollowAI>();
                GameObject body = Scenes.Obj("Body" + i, car);
                body.tag = "Opponent";
                body.AddComponent<BoxCollider>();
                manager.VechiclesPositions[i] = Scenes.Obj("Grid" + i).transform;
                manager.VechiclesPositions[i].position = new Vector3(4 * i, 0, 0);
            }
        });
        GameManager.GM.timer(true);
        GameObject first = Find("AICar0");
        Assert.True(Active("Track") && Active("AICar1"));
        Assert.Equal(4, Find("AICar1").transform.position.x);
        Assert.True(first.GetComponent<Rigidbody>().isKinematic);
        Assert.False(first.GetComponent<FollowAI>().enabled);
        Run(1.05f);
        Assert.False(Active("SpawnParent"));
        Assert.True(Active("AICar0"));

        Host.Press(KeyCode.Z);
        Host.Frame();
        Assert.False(first.GetComponent<Rigidbody>().isKinematic);
        Assert.True(first.GetComponent<FollowAI>().enabled);

        first.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        Host.Contact(Find("FinishLine"), "OnTriggerEnter", Find("Body0"));
        Host.Contact(Find("FinishLine"), "OnTriggerEnter", Find("Body0"));
        Assert.Equal(1, Find<FinishLineTrigger>("FinishLine")._i_CarArrivedCount);
        Assert.False(first.GetComponent<FollowAI>().enabled);
        Run(1.05f);
        Assert.Equal(2, first.GetComponent<Rigidbody>().drag);
        Assert.True(first.GetComponent<Rigidbody>().velocity.z < 10);

        Host.Contact(Find("FinishLine"), "OnTriggerEnter", Find("PlayerCar"));
        string atLine = Find<Text>("Txt_Timer").text;
        Run(2.05f);
        Assert.Equal(atLine + " s\nYour Position is : 2", Find<Text>("Txt_Level_Timer").text);
    }

    [Fact]
    public void TrafficSpawnsEveryEightSecondsInTurn()
    {
        Scene(() => Scenes.Add<CarSpawner>("Spawner").Cars = new[] { Host.Prefab(Scenes.Obj("Bus")), Host.Prefab(Scenes.Obj("Van")) });
        Assert.Equal(1, Count("Bus(Clone)"));
        Run(8.05f);
        Assert.Equal(1, Count("Van(Clone)"));
        Run(8);
        Assert.Equal(2, Count("Bus(Clone)"));
    }

    [Fact]
    public void OneWayGateRaisesItsLapEventOnlyFromTheOpenSide()
    {
        Load(1, () =>
        {
            GameObject red = Scenes.Add<BoxCollider>("Red").gameObject;
            red.AddComponent<RedCollider>();
            GameObject green = Scenes.Add<BoxCollider>("Green", red).gameObject;
            green.AddComponent<GreenTrigger>()._OneWayLapTime.AddListener(Find<UIController>("Canvas").LapTimeAlagSe);
        });
        Run(0.6f);
        GameObject car = Find("PlayerCar");
        Host.Contact(Find("Green"), "OnTriggerEnter", car);
        Assert.True(Logged(" : lap time"));
        Assert.False(Find<BoxCollider>("Red").enabled);
        Assert.Equal(8, Find("Green").transform.localScale.x);
        Host.Contact(Find("Green"), "OnTriggerExit", car);
        Assert.True(Find<BoxCollider>("Red").enabled);
        Assert.Equal(5, Find("Green").transform.localScale.x);

        Host.Log.Clear();
        Host.Contact(Find("Red"), "OnCollisionEnter", car);
        Host.Contact(Find("Green"), "OnTriggerEnter", car);
        Assert.False(Logged(" : lap time"));
        Host.Contact(Find("Red"), "OnCollisionExit", car);
        Assert.True(Find<BoxCollider>("Green").enabled);
    }

    [Fact]
    public void MissileLeavesTheRocketPitchedUpBurstsOnContactPushesTheTargetAndGoes()
    {
        Load(1, () =>
        {
            GameObject missile = Scenes.Obj("Missile");
            missile.tag = "Missile";
            missile.AddComponent<Rigidbody>();
            missile.AddComponent<BoxCollider>();
            Scenes.Add<MeshRenderer>("rocket (1)", missile);
            var script = missile.AddComponent<Missile>();
            script._launchingPArticleToInstantiate = Host.Prefab(Scenes.Obj("Launch"));
            script._BlastPArticleToInstantiate = Host.Prefab(Scenes.Obj("Blast"));
            Find<GameManager>("GameManager")._go_missile = Host.Prefab(missile);
            GameObject rocket = Scenes.Obj("RocketPoint");
            rocket.transform.position = new Vector3(0, 1, 2);
            Scenes.Add<MissilePlaceInformer>("PlaceInformer")._go_Rocket_1 = rocket;
            Scenes.Add<Rigidbody>("Target").gameObject.AddComponent<GetHitMissile>();
        });
        Run(0.6f);
        Host.Press(KeyCode.L);
        Host.Frame();
        GameObject shot = Find("Missile(Clone)");
        Assert.Equal(355, shot.transform.eulerAngles.x, 2);
        Vector3 velocity = shot.GetComponent<Rigidbody>().velocity;
        Assert.Equal(50, velocity.magnitude, 2);
        Assert.True(velocity.y > 0 && velocity.z > 0);
        Assert.InRange(shot.transform.position.z, 2, 3);
        Host.Frame();
        Assert.True(Active("Launch(Clone)"));
        Assert.Equal(new Vector3(0, 1, 2).ToString(), Find("Launch(Clone)").transform.position.ToString());

        Host.Contact(Find("Target"), "OnCollisionEnter", shot);
        Host.Contact(shot, "OnCollisionEnter", Find("Target"));
        Assert.True(Active("Blast(Clone)"));
        Assert.False(shot.GetComponent<BoxCollider>().enabled || shot.transform.FindChild("rocket (1)").GetComponent<MeshRenderer>().enabled);
        Assert.True(shot.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Find<Rigidbody>("Target").velocity.y > 0);
        Run(2.15f);
        Assert.Equal(0, Count("Missile(Clone)"));
    }

    [Fact]
    public void LauncherFiresEveryFourToSixSecondsTruckBlowsUpAfterItsWaitAndCameraShakesAndSettles()
    {
        Load(1, () =>
        {
            Scenes.Add<MMBombInitializer>("Launcher")._uicontroller = Find<UIController>("Canvas");
            Find<GameManager>("GameManager")._go_missile = Host.Prefab(Scenes.Add<Rigidbody>("Shell").gameObject);
            Find<GameManager>("GameManager")._go_Rocket1 = Scenes.Obj("RocketPoint");
            var truck = Scenes.Add<TruckExplode>("Truck");
            truck.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            truck.TimeToWait = 1;
            truck.ExplosionObj = Scenes.Obj("Explosion", null, false);
            truck.Fire = Scenes.Obj("Fire", null, false);
            truck.ObjectsToActivate = new[] { Scenes.Obj("Wreck", null, false) };
            truck.ObjectsToDeactivate = new[] { Scenes.Obj("Cargo") };
            GameObject camera = Scenes.Obj("Camera");
            camera.transform.position = new Vector3(0, 5, -10);
            camera.AddComponent<CameraShaker>();
            camera.AddComponent<ShakeCamera>();
        });
        Run(1.05f);
        Assert.True(Active("Explosion"));
        Assert.Equal(7, Find<Rigidbody>("Truck").velocity.y, 2);
        Run(2);
        Assert.True(Active("Fire") && !Active("Wreck"));
        Assert.Equal(0, Count("Shell(Clone)"));
        Run(3.1f);
        Assert.True(Active("Wreck") && !Active("Cargo"));
        Assert.Equal(1, Count("Shell(Clone)"));

        Find<ShakeCamera>("Camera").Shake();
        Host.Frame();
        Assert.NotEqual(new Vector3(0, 5, -10).ToString(), Find("Camera").transform.position.ToString());
        Run(0.2f);
        Find<ShakeCamera>("Camera").Shake();
        Run(1);
        Assert.Equal(new Vector3(0, 5, -10).ToString(), Find("Camera").transform.position.ToString());
    }

    [Fact]
    public void WaterPutsOutTheFireThenTheScoreRisesAndTheItemEventsFire()
    {
        Load(1, () =>
        {
            GameObject fire = Scenes.Add<BoxCollider>("Fire").gameObject;
            fire.AddComponent<ParticleSystem>();
            Scenes.Add<ParticleSystem>("Flames", fire);
            var item = fire.AddComponent<ItemOnDead>();
            item.increamentScore = true;
            item.Items_Num = 1;
            item.ThisItem.AddListener(() => Debug.Log("this item"));
            item.NoOfItems.AddListener(() => Debug.Log("number of items"));
            item.AllItem.AddListener(() => Debug.Log("all items"));
            var burning = fire.AddComponent<FireCollision>();
            burning.health = 2;
            burning.waitTime = 1;
            Scenes.Add<WaterCollision>("Water");
        });
        Host.Contact(Find("Water"), "OnParticleCollision", Find("Fire"));
        Host.Contact(Find("Water"), "OnParticleCollision", Find("SpawnPoint"));
        Assert.False(Logged("Exception"));
        Assert.Equal(1, Find<FireCollision>("Fire").health);
        Host.Contact(Find("Water"), "OnParticleCollision", Find("Fire"));
        Host.Contact(Find("Water"), "OnParticleCollision", Find("Fire"));
        Assert.Equal(0, Find<FireCollision>("Fire").health);
        Assert.False(Find<ParticleSystem>("Fire").main.loop || Find<ParticleSystem>("Flames").main.loop);
        Run(0.9f);
        Assert.Equal("0 / 3", Find<Text>("Txt_Score").text);
        Run(0.2f);
        Assert.Equal("1 / 3", Find<Text>("Txt_Score").text);
        Assert.True(Logged("this item") && Logged("number of items"));
        Assert.False(Logged("all items"));
    }

    [Fact]
    public void AllItemsFireWhenTheLastIsDoneAndAnItemWithoutScoreAddsNothing()
    {
        Load(1, () => Scenes.Add<ItemOnDead>("Item").AllItem.AddListener(() => Debug.Log("all items")));
        GameManager.GM.enemiesDefeated = 2;
        ItemOnDead item = Find<ItemOnDead>("Item");
        item.ItemDone();
        Assert.Equal(2, GameManager.GM.enemiesDefeated);
        Assert.False(Logged("all items"));
        item.increamentScore = true;
        item.ItemDone();
        Assert.Equal("3 / 3", Find<Text>("Txt_Score").text);
        Assert.True(Logged("all items"));
    }
}
